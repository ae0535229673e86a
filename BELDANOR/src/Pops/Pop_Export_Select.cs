/*
 * Fills a copy of an Excel template with article rows and writes it next to the other exports. The
 * template's XML element sets everything: the source file, the target sheet, which article kinds
 * to include, optional row filters, header cells and per-row column mappings. Articles are
 * gathered from the components and modules of one ASP or of every ASP in the window's project
 * list. Mark styles and consumer-wire values are written onto those article objects in place, and
 * then the articles are filtered, sorted and given blank separator rows. Spire.Xls writes the
 * header cells and each article row, recalculates the workbook, saves it and can open it.
 */
using MahApps.Metro.Controls;
using BELDANOR.Helper;
using BELDANOR.StyleMessageBox;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using MessageBox = System.Windows.MessageBox;
using Color = System.Windows.Media.Color;
using BELDANOR.Classes;
using System.Windows.Markup;

namespace BELDANOR.Pops
{
    public partial class Pop_Export_Select : MetroWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Needs _template.xelement to hold the File, Sheet, Filter, System and Row elements read
        /// below. _path is joined directly to the generated name, so it must already end with a
        /// directory separator. When _asp.Type is "Project", the articles come from the window's
        /// project list, but the header cells still read from _asp itself. The method returns early
        /// and writes nothing if the source template file is missing or the user declines to
        /// overwrite. Every other failure is shown in an error box rather than thrown.
        /// </summary>
        public void Export_ExcelArticle(Template _template, string _path, ExcelASP _asp, bool _openFile)
        {
            // The whole export runs inside this try. XElement.Attribute returns null when an
            // attribute is absent, so a template element missing Val or Name fails with a
            // NullReferenceException on .Value, and the catch at the end then shows it.
            try
            {
                // This local is built from the window field this.pathsource plus the template's
                // File value. It stays empty if the template has no File element, and File.Exists
                // then returns false.
                string pathsource = "";
                TreeNodeExport tnew = new TreeNodeExport("ExcelArticle", _template.xelement.Attribute("Name").Value, "ExcelArticle");

                // Only the last File element counts, because each pass overwrites pathsource. The
                // attribute value is appended to this.pathsource as it stands, with no separator
                // added.
                foreach (var nod in _template.xelement.Elements("File"))
                {
                    pathsource = this.pathsource + nod.Attribute("Val").Value;
                }
                // A missing source file ends the export silently: no message is shown and no file
                // is created.
                if (!File.Exists(pathsource)) { return; }

                string template_sheet = "";
                string template_filter = "";
                // Path.GetExtension keeps the leading dot, for example ".xlsm". The same string is
                // added to the export file name and is checked again when choosing the save format
                // at the end.
                string template_filetype = Path.GetExtension(pathsource);
                // No separator is added between the three parts. A generated name "Report" with
                // extension ".xlsx" becomes _path + "Report.xlsx".
                string exportpath = _path + _template.namegenerated + template_filetype;

                // Anything other than Yes ends the method before anything has been copied, so an
                // existing export stays untouched.
                if (File.Exists(exportpath))
                { if (XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"), if_languageConverter.ConvertInCode("LANG.IC.FileAlreadyExistsReplaceQ") + "\n" + exportpath, XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes) { return; } }

                // As with File, only the last Sheet element counts. The name found here later
                // selects the worksheet by name in the copied workbook.
                foreach (var nod in _template.xelement.Elements("Sheet"))
                {
                    template_sheet = nod.Attribute("Val").Value;
                }

                foreach (var nod in _template.xelement.Elements("Filter"))
                {
                    template_filter = nod.Attribute("Val").Value; // "MainArticle;AdditionalArticle"
                }

                // The user has already agreed to replace the file. File.Copy without an overwrite
                // flag throws when the target exists, so the old export has to be deleted first.
                if (File.Exists(exportpath))
                {
                    File.Delete(exportpath);
                }
                // Every later change is made to this copy. The source template is only ever read.
                File.Copy(pathsource, exportpath);
                // With no usable Filter value, both main articles (harticles) and additional
                // articles (zarticles) are exported.
                bool selectMain = true;
                bool selectAdditional = true;
                // Once the filter string has two or more characters, only the kinds it names are
                // kept. It is matched by substring, so "MainArticle" alone drops additional
                // articles, "MainArticle;AdditionalArticle" keeps both, and a value that names
                // neither turns both off and leaves the list empty.
                if (template_filter.Length > 1)
                {
                    selectMain = false;
                    selectAdditional = false;
                    if (template_filter.Contains("MainArticle")) { selectMain = true; }
                    if (template_filter.Contains("AdditionalArticle")) { selectAdditional = true; }
                }

                // listArticle gathers the article objects themselves, so every change made below
                // to mark or wire fields also changes the objects held by the components and
                // modules.
                List<ExcelArticle> listArticle = new List<ExcelArticle>();
                List<ExcelASP> list_asp = new List<ExcelASP>();
                // The comparison is exact and case-sensitive. Only "Project" switches to every ASP
                // in the window's project collection; any other type exports just the ASP that was
                // passed in.
                if (_asp.Type == "Project")
                {
                    list_asp.AddRange(project);
                }
                else
                {
                    list_asp.Add(_asp);
                }

                foreach (ExcelASP asp in list_asp)
                {
                    // Components and modules are handled separately. Component articles can
                    // inherit the component's mark, while module articles only use their own mark
                    // and get a key built from the module.
                    foreach (ExcelComponent _component in asp.components)
                    {
                        // The lookup matches the mark name exactly against the shared mark-style
                        // cache. It returns null when no style has that name, and in that case the
                        // article's mark fields are left as they were.
                        DropMarkStyleCache _mark = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _component.Mark);
                        if (_component.harticles.Count() > 0)
                        {
                            foreach (ExcelWire wire in _component.wires)
                            {
                                // Only wires flagged as consumers add their data. Each such wire
                                // is added to every main article of the component, while
                                // additional articles get no wire data.
                                if (wire.Consumer)
                                {
                                    foreach (ExcelArticle harticle in _component.harticles)
                                    {
                                        // The first consumer wire sets the three values and later
                                        // wires append theirs after " | ". Two consumer wires with
                                        // powers 1.5 and 2.2 give wire_power "1.5 | 2.2", and
                                        // voltage and current build up the same way. The check
                                        // looks only at power and voltage, so current follows
                                        // whichever branch those two choose.
                                        if (harticle.wire_power.Length > 0 || harticle.wire_voltage.Length > 0)
                                        {
                                            harticle.wire_power = harticle.wire_power + " | " + wire.Power;
                                            harticle.wire_voltage = harticle.wire_voltage + " | " + wire.Voltage;
                                            harticle.wire_current = harticle.wire_current + " | " + wire.Current;
                                        }
                                        else
                                        {
                                            harticle.wire_power = wire.Power;
                                            harticle.wire_voltage = wire.Voltage;
                                            harticle.wire_current = wire.Current;
                                        }
                                    }
                                }
                            }
                        }
                        // The styles are set first from the component's mark and then from the
                        // article's own mark. When both exist, the article's mark wins because it
                        // is applied last.
                        foreach (ExcelArticle _article in _component.harticles)
                        {
                            if (_mark != null)
                            {
                                _article.mark_excel_fill = _mark.Excel_Fill;
                                _article.mark_excel_stroke = _mark.Excel_Stroke;
                                _article.mark_fill = _mark.Fill;
                                _article.mark_stroke = _mark.Stroke;
                                _article.mark_style = _mark.Style;
                            }
                            DropMarkStyleCache _markA = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _article.Mark);
                            if (_markA != null)
                            {
                                _article.mark_excel_fill = _markA.Excel_Fill;
                                _article.mark_excel_stroke = _markA.Excel_Stroke;
                                _article.mark_fill = _markA.Fill;
                                _article.mark_stroke = _markA.Stroke;
                                _article.mark_style = _markA.Style;
                            }
                            // The mark styles are written even when the article is not added, so
                            // excluded articles still leave with updated style fields.
                            if (selectMain)
                            {
                                listArticle.Add(_article);
                            }
                        }
                        // Additional articles get the same two-step mark handling as the main
                        // ones, but they are added only when the filter keeps the additional kind.
                        foreach (ExcelArticle _article in _component.zarticles)
                        {
                            if (_mark != null)
                            {
                                _article.mark_excel_fill = _mark.Excel_Fill;
                                _article.mark_excel_stroke = _mark.Excel_Stroke;
                                _article.mark_fill = _mark.Fill;
                                _article.mark_stroke = _mark.Stroke;
                                _article.mark_style = _mark.Style;
                            }
                            DropMarkStyleCache _markA = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _article.Mark);
                            if (_markA != null)
                            {
                                _article.mark_excel_fill = _markA.Excel_Fill;
                                _article.mark_excel_stroke = _markA.Excel_Stroke;
                                _article.mark_fill = _markA.Fill;
                                _article.mark_stroke = _markA.Stroke;
                                _article.mark_style = _markA.Style;
                            }
                            if (selectAdditional)
                            {
                                listArticle.Add(_article);
                            }
                        }
                    }
                    // Module articles only look up their own mark, with no inherited module-level
                    // style.
                    foreach (ExcelModul _modul in asp.moduls)
                    {
                        foreach (ExcelArticle _article in _modul.harticles)
                        {
                            // A missing style leaves the article's mark fields unchanged, the same
                            // as for component articles.
                            DropMarkStyleCache _mark = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _article.Mark);
                            if (_mark != null)
                            {
                                _article.mark_excel_fill = _mark.Excel_Fill;
                                _article.mark_excel_stroke = _mark.Excel_Stroke;
                                _article.mark_fill = _mark.Fill;
                                _article.mark_stroke = _mark.Stroke;
                                _article.mark_style = _mark.Style;
                            }
                            // Markgenerated macht derzeit bei Modulen keinen Sinn.
                            _article.key_component = _modul.CPU + "-" + _modul.Key + _modul.Counter;
                            // A module with CPU "C1", Key "M" and Counter 3 gives key_component
                            // "C1-M3", and its label is the module's Type. Both values are shown
                            // in the KEY_COMPONENT columns and decide the sort order.
                            _article.key_component_label = _modul.Type;
                            if (selectMain)
                            {
                                listArticle.Add(_article);
                            }
                        }
                        // Additional module articles get the same key and label as the main ones,
                        // but are added only when selectAdditional is set.
                        foreach (ExcelArticle _article in _modul.zarticles)
                        {
                            DropMarkStyleCache _mark = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _article.Mark);
                            if (_mark != null)
                            {
                                _article.mark_excel_fill = _mark.Excel_Fill;
                                _article.mark_excel_stroke = _mark.Excel_Stroke;
                                _article.mark_fill = _mark.Fill;
                                _article.mark_stroke = _mark.Stroke;
                                _article.mark_style = _mark.Style;
                            }
                            // Markgenerated macht derzeit bei Modulen keinen Sinn.
                            _article.key_component = _modul.CPU + "-" + _modul.Key + _modul.Counter;
                            _article.key_component_label = _modul.Type;
                            if (selectAdditional)
                            {
                                listArticle.Add(_article);
                            }
                        }
                    }
                }

                // The filtered list is filled only by CellFilter entries found in the Row
                // elements; a template with no such entries leaves it unused.
                List<ExcelArticle> _listArticleFiltered = new List<ExcelArticle>();
                // This flag also decides later whether separator rows are inserted. Filtered
                // exports get none.
                bool filterSuccesfull = false;
                // Filters sit as CellFilter elements inside the row's CellValue cells, and the
                // cell's Name picks the article field to compare. Once any CellFilter element with
                // a non-empty value exists, the filtered list replaces the full list; an empty
                // value means no filtering.
                foreach (var nod in _template.xelement.Elements("Row"))
                {
                    foreach (var cell in nod.Elements("CellValue"))
                    {
                        foreach (XElement Filter in cell.Elements("CellFilter"))
                        {
                            // Every non-empty filter adds its matches to the same list, so the
                            // result is a union. An article that matches several filters is kept
                            // only once, after all filters have run.
                            if (Filter.Attribute("Val").Value.Length > 0)
                            {
                                filterSuccesfull = true;
                                switch (cell.Attribute("Name").Value)
                                {
                                    case "KEY_SYSTEM_NAME":
                                        // Both sides are lowercased and compared for full
                                        // equality. A filter "ab" matches "AB" but not "abc", and
                                        // a null field on an article would throw inside the query.
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.keyValues.KEY_SYSTEM_NAME.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "COMPONENT_LEVEL":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.keyValues.KEY_COMPONENT_LEVEL.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "ARTICLE_COMMENT":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.Comment.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "KEY_SYSTEM_DESCRIPTION":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.keyValues.KEY_SYSTEM_DESCRIPTION.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "COMPONENT_INSTALLATION":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.keyValues.KEY_COMPONENT_INSTALLATION.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "KEY_ASSEMBLY":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.keyValues.KEY_ASSEMBLY.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "ARTICLE_NAME":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.Name.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "ARTICLE_UNIT":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.Unit.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "ARTICLE_NOTE":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.Note.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "ARTICLE_MARK":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.Mark.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "KEY_SYSTEM_GENERATED":
                                        // KEY_SYSTEM_GENERATED compares against key_system, the
                                        // value its column writes.
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.key_system.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "COMPONENT_KEYCOUNTER":

                                        break;
                                    case "ARTICLE_TENDER_GROUP":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.Tender_Group.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "ARTICLE_TENDER_SHORT":

                                        break;
                                    case "COMPONENT_KEY":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.keyValues.KEY_COMPONENT_SIGN.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "KEY_COMPONENT":

                                        break;
                                    case "ARTICLE_GROUP":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.Group.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "COMPONENT_FUNCTION":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.keyValues.KEY_COMPONENT_FUNCTION.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "COMPONENT_ENGRAVED":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.keyValues.KEY_COMPONENT_ENGRAVED.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "COMPONENT_TECHNICAL":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.keyValues.KEY_COMPONENT_TECHNICAL.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "KEY_COMPONENT_LABEL":

                                        break;
                                    case "ARTICLE_DESCRIPTION":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.Description.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "ARTICLE_ORDERNUMBER":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.OrderNumber.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "ARTICLE_TENDER_LONG":

                                        break;
                                    case "ARTICLE_TENDER_TYPE":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.Tender_Type.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "COMPONENT_SYMBOL":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.keyValues.KEY_COMPONENT_SYMBOL.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "KEY_COMPONENT_++":

                                        break;
                                    case "ARTICLE_QUANTITY":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.Quantity.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "ARTICLE_SUPPLIER":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.Supplier.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "COMPONENT_ROOM":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.keyValues.KEY_COMPONENT_ROOM.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "COMPONENT_MARK":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.keyValues.KEY_COMPONENT_MARK.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "ARTICLE_ONSITE":
                                        // Only the exact uppercase strings TRUE and FALSE select
                                        // by OnSite. Any other non-empty value still sets
                                        // filterSuccesfull without adding anything for this cell.
                                        if (Filter.Attribute("Val").Value == "TRUE")
                                        {
                                            _listArticleFiltered.AddRange(listArticle.Where(x => x.OnSite == true));
                                        };
                                        if (Filter.Attribute("Val").Value == "FALSE")
                                        {
                                            _listArticleFiltered.AddRange(listArticle.Where(x => x.OnSite == false));
                                        };
                                        break;
                                    case "ARTICLE_SOURCE":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.Source.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "KEY_SYSTEM":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.keyValues.KEY_SYSTEM.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "KEY_TYP":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.keyValues.KEY_TYP.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "COMPONENT_SEGMENT":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.keyValues.KEY_COMPONENT_SEGMENT.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;

                                    case "ARTICLE_MANUFACTURER_LONG":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.Manufacturer_Long.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "ARTICLE_MANUFACTURER_SHORT":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.Manufacturer_Short.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                    case "ARTICLE_EAN":
                                        _listArticleFiltered.AddRange(listArticle.Where(x => x.EAN.ToLower().Equals(Filter.Attribute("Val").Value.ToLower())));
                                        break;
                                }
                            }
                        }
                    }
                }
                if (filterSuccesfull) { listArticle = _listArticleFiltered.Distinct().ToList(); }

                // The rows are sorted by key_component and then by Name, so the order in which the
                // filters added articles no longer matters. OrderBy is a stable sort, so ties keep
                // their earlier order.
                listArticle = listArticle.OrderBy(s => s.key_component).ThenBy(s => s.Name).ToList();

                string overviewKeySystem = "";

                // On an empty list the start value stays "" and the loop below adds nothing. Only
                // the header cells get written.
                if (listArticle.Count() > 0)
                {
                    overviewKeySystem = listArticle[0].key_system;
                }

                List<ExcelArticle> _listArticle = new List<ExcelArticle>();

                // Starting from the first article's key_system means no separator comes before the
                // first row.
                for (int i = 0; i < listArticle.Count(); i++)
                {
                    // Without a filter, a blank article is put in each time key_system differs
                    // from the row before it. Key systems A, A, B, A give A, A, blank, B, blank,
                    // A. The list is sorted by key_component, so one key system can appear in
                    // several runs, and each run gets its own separator.
                    if (listArticle[i].key_system != overviewKeySystem && filterSuccesfull == false)
                    {
                        overviewKeySystem = listArticle[i].key_system;
                        // The separator gets empty Quantity and Unit and OnSite false, so those
                        // columns show nothing. Every other column shows whatever a new
                        // ExcelArticle holds by default.
                        ExcelArticle article = new ExcelArticle();
                        article.Quantity = "";
                        article.Unit = "";
                        article.OnSite = false;
                        _listArticle.Add(article);
                    }
                    // _listArticle is the list that is written. From here on, row index r refers
                    // to this list, separators included.
                    _listArticle.Add(listArticle[i]);
                }

                // Excel-Datei ändern
                Workbook hworkbook = new Spire.Xls.Workbook();
                // The copy made earlier is loaded, and the save at the end writes back to the same
                // path.
                hworkbook.LoadFromFile(exportpath);
                Spire.Xls.Worksheet worksheet = hworkbook.Worksheets[template_sheet];

                // System elements describe header cells that are written once, not once per
                // article.
                foreach (var nod in _template.xelement.Elements("System"))
                {
                    // The Val of a CellSystem holds full cell addresses including the row. The
                    // same text goes to every listed cell.
                    foreach (var cell in nod.Elements("CellSystem"))
                    {
                        string _val = cell.Attribute("Val").Value; // "A1, B2, V3"
                        string _value = "";
                        string _name = cell.Attribute("Name").Value;
                        _val = cell.Attribute("Val").Value;
                        // Every header value comes from the _asp argument, even in project mode,
                        // so a project export shows the passed object's keys in its header.
                        switch (_name)
                        {
                            case "KEY_ASP_NAME":
                                _value = _asp.KEY_ASP_NAME;
                                break;
                            case "KEY_PROPERTY":
                                _value = _asp.KEY_PROPERTY;
                                break;
                            case "KEY_BUILDING":
                                _value = _asp.KEY_BUILDING;
                                break;
                            case "KEY_ASP":
                                _value = _asp.KEY_ASP;
                                break;
                            case "KEY_CPU":
                                _value = _asp.KEY_CPU;
                                break;
                            case "R1":
                                _value = _asp.R1;
                                break;
                            case "R2":
                                _value = _asp.R2;
                                break;
                            case "R3":
                                _value = _asp.R3;
                                break;
                            case "R4":
                                _value = _asp.R4;
                                break;
                            case "R5":
                                _value = _asp.R5;
                                break;
                            case "R6":
                                _value = _asp.R6;
                                break;
                            case "R7":
                                _value = _asp.R7;
                                break;
                            case "R8":
                                _value = _asp.R8;
                                break;
                            case "R9":
                                _value = _asp.R9;
                                break;
                            case "R10":
                                _value = _asp.R10;
                                break;
                            case "R11":
                                _value = _asp.R11;
                                break;
                            case "R12":
                                _value = _asp.R12;
                                break;
                            case "R13":
                                _value = _asp.R13;
                                break;
                            case "R14":
                                _value = _asp.R14;
                                break;
                            case "R15":
                                _value = _asp.R15;
                                break;
                            case "R16":
                                _value = _asp.R16;
                                break;
                            case "R17":
                                _value = _asp.R17;
                                break;
                            case "R18":
                                _value = _asp.R18;
                                break;
                            case "R19":
                                _value = _asp.R19;
                                break;
                            case "KEY_ASP_DESCRIPTION":
                                _value = _asp.KEY_ASP_DESCRIPTION;
                                break;
                            case "KEY_INSTALLATION":
                                _value = _asp.KEY_INSTALLATION;
                                break;
                            case "KEY_ASPISP_GENERATED":
                                _value = _asp.key_asp_generated;
                                break;
                            // An unknown name writes the literal "nD" into the mapped cells, so a
                            // misspelled name in the template shows up in the output.
                            default:
                                _value = "nD";
                                break;
                        }
                        // A Val of one character or less is skipped, since a full address such as
                        // A1 needs at least two characters.
                        if (_val.Length > 1)
                        {
                            _val = _val.Replace(" ", string.Empty);
                            // Spaces are removed first, so "A1, B2" becomes A1 and B2. Every cell
                            // gets the same text, so reversing the list only changes the order of
                            // the writes.
                            List<string> _list = _val.Split(',').Reverse().ToList();
                            for (int i = 0; i < _list.Count(); i++)
                            {
                                // Only the text is written here. Header cells keep the template's
                                // formatting, and mark styles are not applied to them.
                                worksheet.Range[_list[i]].RichText.Text = _value;
                            }
                        }
                    }
                }

                // Every Row element places the whole article list again, each one starting at its
                // own first row.
                foreach (var nod in _template.xelement.Elements("Row"))
                {
                    // The Row's Val is the spreadsheet row of the first article. Text that is not
                    // a number makes Convert.ToInt32 throw, which ends the export in the catch.
                    int counter = Convert.ToInt32(nod.Attribute("Val").Value);
                    // Each article, separators included, fills one row. The CellValue columns and
                    // then the CellSpecial columns are written for it.
                    for (int r = 0; r < _listArticle.Count; r++)
                    {
                        foreach (var cell in nod.Elements("CellValue"))
                        {
                            string _val = cell.Attribute("Val").Value; // "A1, B2, V3"
                            // With Val "5", the article at index 0 goes to row 5 and the one at
                            // index 2 goes to row 7.
                            string _row = (r + counter).ToString();
                            string _value = "";
                            string _name = cell.Attribute("Name").Value;
                            var _article = _listArticle[r];
                            // The names match the ones used by the filters, plus several that only
                            // exist for output, such as FX1 to FX15 and the KEY_PAGE values.
                            switch (_name)
                            {
                                case "KEY_ASP_NAME":
                                    _value = _article.keyValues.KEY_ASP_NAME;
                                    break;
                                case "ARTICLE_NAME":
                                    _value = _article.Name;
                                    break;
                                case "ARTICLE_NOTE":
                                    _value = _article.Note;
                                    break;
                                case "KEY_PROPERTY":
                                    _value = _article.keyValues.KEY_PROPERTY;
                                    break;
                                case "KEY_ASSEMBLY":
                                    _value = _article.keyValues.KEY_ASSEMBLY;
                                    break;
                                case "KEY_BUILDING":
                                    _value = _article.keyValues.KEY_BUILDING;
                                    break;
                                case "ARTICLE_UNIT":
                                    _value = _article.Unit;
                                    break;
                                case "ARTICLE_MARK":
                                    _value = _article.Mark;
                                    break;
                                case "ARTICLE_FX1":
                                    _value = _article.FX1;
                                    break;
                                case "ARTICLE_FX2":
                                    _value = _article.FX2;
                                    break;
                                case "ARTICLE_FX3":
                                    _value = _article.FX3;
                                    break;
                                case "ARTICLE_FX4":
                                    _value = _article.FX4;
                                    break;
                                case "ARTICLE_FX5":
                                    _value = _article.FX5;
                                    break;
                                case "ARTICLE_FX6":
                                    _value = _article.FX6;
                                    break;
                                case "ARTICLE_FX7":
                                    _value = _article.FX7;
                                    break;
                                case "ARTICLE_FX8":
                                    _value = _article.FX8;
                                    break;
                                case "ARTICLE_FX9":
                                    _value = _article.FX9;
                                    break;
                                case "ARTICLE_FX10":
                                    _value = _article.FX10;
                                    break;
                                case "ARTICLE_FX11":
                                    _value = _article.FX11;
                                    break;
                                case "ARTICLE_FX12":
                                    _value = _article.FX12;
                                    break;
                                case "ARTICLE_FX13":
                                    _value = _article.FX13;
                                    break;
                                case "ARTICLE_FX14":
                                    _value = _article.FX14;
                                    break;
                                case "ARTICLE_FX15":
                                    _value = _article.FX15;
                                    break;
                                case "KEY_ASP_DESCRIPTION":
                                    _value = _article.keyValues.KEY_ASP_DESCRIPTION;
                                    break;
                                case "ARTICLE_DESCRIPTION":
                                    _value = _article.Description;
                                    break;
                                case "ARTICLE_TENDER_TYPE":
                                    _value = _article.Tender_Type;
                                    break;
                                case "COMPONENT_TECHNICAL":
                                    _value = _article.keyValues.KEY_COMPONENT_TECHNICAL;
                                    break;
                                case "KEY_COMPONENT_LABEL":
                                    _value = _article.key_component_label;
                                    break;
                                case "ARTICLE_ORDERNUMBER":
                                    _value = _article.OrderNumber;
                                    break;
                                case "ARTICLE_TENDER_LONG":
                                    _value = _article.Tender_Long;
                                    break;
                                case "KEY_ASP":
                                    _value = _article.keyValues.KEY_ASP;
                                    break;
                                case "KEY_CPU":
                                    _value = _article.keyValues.KEY_CPU;
                                    break;
                                case "KEY_TYP":
                                    _value = _article.keyValues.KEY_TYP;
                                    break;
                                case "KEY_INSTALLATION":
                                    _value = _article.keyValues.KEY_INSTALLATION;
                                    break;
                                case "COMPONENT_SYMBOL":
                                    _value = _article.keyValues.KEY_COMPONENT_SYMBOL;
                                    break;
                                case "KEY_COMPONENT_++":
                                    // The component key and its label go into one cell, separated
                                    // by a line break.
                                    _value = _article.key_component + "\n" + _article.key_component_label;
                                    break;
                                case "ARTICLE_QUANTITY":
                                    _value = _article.Quantity;
                                    break;
                                case "ARTICLE_SUPPLIER":
                                    _value = _article.Supplier;
                                    break;
                                case "KEY_ASPISP_GENERATED":
                                    _value = _article.key_asp;
                                    break;
                                case "KEY_SYSTEM_GENERATED":
                                    _value = _article.key_system;
                                    break;
                                case "KEY_PAGE_DESCRIPTION":
                                    _value = _article.keyValues.KEY_PAGE_DESCRIPTION;
                                    break;
                                case "COMPONENT_KEYCOUNTER":
                                    // The sign and count are joined with nothing in between, so
                                    // sign "K" with count "12" becomes "K12".
                                    _value = _article.keyValues.KEY_COMPONENT_SIGN + _article.keyValues.KEY_COMPONENT_COUNT;
                                    break;
                                case "ARTICLE_TENDER_GROUP":
                                    _value = _article.Tender_Group;
                                    break;
                                case "ARTICLE_TENDER_SHORT":
                                    _value = _article.Tender_Short;
                                    break;
                                case "KEY_SYSTEM_NAME":
                                    _value = _article.keyValues.KEY_SYSTEM_NAME;
                                    break;
                                case "COMPONENT_LEVEL":
                                    _value = _article.keyValues.KEY_COMPONENT_LEVEL;
                                    break;
                                case "ARTICLE_COMMENT":
                                    _value = _article.Comment;
                                    break;
                                case "KEY_SYSTEM_DESCRIPTION":
                                    _value = _article.keyValues.KEY_SYSTEM_DESCRIPTION;
                                    break;
                                case "COMPONENT_INSTALLATION":
                                    _value = _article.keyValues.KEY_COMPONENT_INSTALLATION;
                                    break;
                                case "KEY_PAGE_NAME":
                                    _value = _article.keyValues.KEY_PAGE_NAME;
                                    break;
                                case "COMPONENT_KEY":
                                    _value = _article.keyValues.KEY_COMPONENT_SIGN;
                                    break;
                                case "KEY_COMPONENT":
                                    _value = _article.key_component;
                                    break;
                                case "ARTICLE_GROUP":
                                    _value = _article.Group;
                                    break;
                                case "COMPONENT_FUNCTION":
                                    _value = _article.keyValues.KEY_COMPONENT_FUNCTION;
                                    break;
                                case "COMPONENT_ENGRAVED":
                                    _value = _article.keyValues.KEY_COMPONENT_ENGRAVED;
                                    break;
                                case "COMPONENT_ROOM":
                                    _value = _article.keyValues.KEY_COMPONENT_ROOM;
                                    break;
                                case "COMPONENT_MARK":
                                    _value = _article.keyValues.KEY_COMPONENT_MARK;
                                    break;
                                case "KEY_SYSTEM":
                                    _value = _article.keyValues.KEY_SYSTEM;
                                    break;
                                case "COMPONENT_FUNCTIONPLACE":
                                    _value = _article.keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                    break;
                                case "ARTICLE_ONSITE":
                                    // OnSite is shown as "X" or left blank, and separator rows are
                                    // always blank here.
                                    _value = _article.OnSite ? "X" : "";
                                    break;
                                case "COMPONENT_SEGMENT":
                                    _value = _article.keyValues.KEY_COMPONENT_SEGMENT;
                                    break;
                                case "ARTICLE_SOURCE":
                                    _value = _article.Source;
                                    break;
                                case "ARTICLE_EAN":
                                    _value = _article.EAN;
                                    break;
                                case "ARTICLE_MANUFACTURER_LONG":
                                    _value = _article.Manufacturer_Long;
                                    break;
                                case "ARTICLE_MANUFACTURER_SHORT":
                                    _value = _article.Manufacturer_Short;
                                    break;
                                // As with the header cells, an unknown name writes "nD" in each
                                // mapped column of every row.
                                default:
                                    _value = "nD";
                                    break;
                            }
                            // Here the Val holds only column letters, so a single letter such as
                            // "C" is enough, while header cells need at least two characters.
                            if (_val.Length > 0)
                            {
                                _val = _val.Replace(" ", string.Empty);
                                List<string> _list = _val.Split(',').Reverse().ToList();
                                for (int i = 0; i < _list.Count(); i++)
                                {
                                    // A piece is written only if it contains an uppercase letter.
                                    // Empty pieces from a trailing comma and lowercase letters are
                                    // skipped.
                                    if (System.Text.RegularExpressions.Regex.IsMatch(_list[i], "[A-Z]"))
                                    {
                                        // The column letters plus the computed row give the
                                        // address, for example "C" and "7" make C7.
                                        worksheet.Range[_list[i] + _row].RichText.Text = _value;
                                        // Strikethrough is set only when the style string is
                                        // exactly "strikethrough". Other styles change nothing in
                                        // the sheet.
                                        if (_article.mark_style == "strikethrough")
                                        {
                                            worksheet.Range[_list[i] + _row].Style.Font.IsStrikethrough = true;
                                        }
                                        // The fill is a nullable colour. When it is set, its ARGB
                                        // parts become the cell background; when it is not, the
                                        // template's background stays.
                                        if (_article.mark_excel_fill != null)
                                        {
                                            worksheet.Range[_list[i] + _row].Style.Color = System.Drawing.Color.FromArgb(_article.mark_excel_fill.Value.A, _article.mark_excel_fill.Value.R, _article.mark_excel_fill.Value.G, _article.mark_excel_fill.Value.B);
                                        }
                                        // The stroke colour becomes the font colour. The fill and
                                        // stroke colours and the strikethrough are set
                                        // independently of each other.
                                        if (_article.mark_excel_stroke != null)
                                        {
                                            worksheet.Range[_list[i] + _row].Style.Font.Color = System.Drawing.Color.FromArgb(_article.mark_excel_stroke.Value.A, _article.mark_excel_stroke.Value.R, _article.mark_excel_stroke.Value.G, _article.mark_excel_stroke.Value.B);
                                        }
                                    }
                                }
                            }
                        }
                        // Special cells hold the consumer-wire values built up earlier. Only main
                        // component articles carry them; other articles show whatever those fields
                        // already held.
                        foreach (var cell in nod.Elements("CellSpecial"))
                        {
                            string _val = cell.Attribute("Val").Value; // "A1, B2, V3"
                            string _row = (r + counter).ToString();
                            string _value = "";
                            string _name = cell.Attribute("Name").Value;
                            var _article = _listArticle[r];
                            switch (_name)
                            {
                                // These values are the " | "-joined strings from the wire step,
                                // for example "1.5 | 2.2".
                                case "SPECIAL_WIRE_POWER":
                                    _value = _article.wire_power;
                                    break;
                                case "SPECIAL_WIRE_VOLTAGE":
                                    _value = _article.wire_voltage;
                                    break;
                                case "SPECIAL_WIRE_CURRENT":
                                    _value = _article.wire_current;
                                    break;
                                default:
                                    _value = "nD";
                                    break;
                            }
                            // The writing and styling steps are the same as for CellValue, so
                            // special columns get the article's mark colours and strikethrough
                            // too.
                            if (_val.Length > 0)
                            {
                                _val = _val.Replace(" ", string.Empty);
                                List<string> _list = _val.Split(',').Reverse().ToList();
                                for (int i = 0; i < _list.Count(); i++)
                                {
                                    if (System.Text.RegularExpressions.Regex.IsMatch(_list[i], "[A-Z]"))
                                    {
                                        worksheet.Range[_list[i] + _row].RichText.Text = _value;
                                        if (_article.mark_style == "strikethrough")
                                        {
                                            worksheet.Range[_list[i] + _row].Style.Font.IsStrikethrough = true;
                                        }
                                        if (_article.mark_excel_fill != null)
                                        {
                                            worksheet.Range[_list[i] + _row].Style.Color = System.Drawing.Color.FromArgb(_article.mark_excel_fill.Value.A, _article.mark_excel_fill.Value.R, _article.mark_excel_fill.Value.G, _article.mark_excel_fill.Value.B);
                                        }
                                        if (_article.mark_excel_stroke != null)
                                        {
                                            worksheet.Range[_list[i] + _row].Style.Font.Color = System.Drawing.Color.FromArgb(_article.mark_excel_stroke.Value.A, _article.mark_excel_stroke.Value.R, _article.mark_excel_stroke.Value.G, _article.mark_excel_stroke.Value.B);
                                        }
                                    }
                                }
                            }
                        }

                    }
                }



                // All formulas are recalculated before saving, so template formulas that refer to
                // the filled cells are saved with current results.
                hworkbook.CalculateAllValue();
                // Macro-enabled templates are saved with the Version2013 format given explicitly.
                // Every other extension uses the overload that takes only the path.
                if (template_filetype == ".xlsm")
                {
                    hworkbook.SaveToFile(exportpath, Spire.Xls.FileFormat.Version2013);
                }
                else
                {
                    hworkbook.SaveToFile(exportpath);
                }
                if (_openFile)
                {
                    try
                    {
                        // UseShellExecute opens the file in the application the system has
                        // registered for its extension.
                        Process.Start(new ProcessStartInfo(exportpath) { UseShellExecute = true });
                    }
                    catch (Win32Exception)
                    {
                    }
                }

                // A full garbage collection is forced after the workbook has been saved and is no
                // longer used.
                GC.Collect();

            }
            catch (Exception ex)
            {
                // Any override cursor is cleared before the error box is shown, so the pointer is
                // usable. The success path leaves the cursor as it is.
                Mouse.OverrideCursor = null;
                // ex.ToString() includes the exception type and stack trace, so the box shows the
                // full failure text, not just the message.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
    }
}
