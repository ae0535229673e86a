/*
 * Builds an article total workbook by copying an Excel template file and filling the copy from the
 * template's XML description. The method takes the File, Sheet and Filter settings from the
 * template element and collects main and additional articles from the modules and components of
 * either the given ASP or every project entry. Articles with the same name, description, source
 * and mark are merged by adding up their quantities. CellFilter values can then narrow the list,
 * which is sorted and extended with calculated wire and datapoint rows named by CellSpecial
 * entries. CellSystem and CellValue entries say which cells of the chosen worksheet get ASP-level
 * text and per-article text; the workbook is then recalculated, saved over the copy and optionally
 * opened.
 */
using MahApps.Metro.Controls;
using Newtonsoft.Json;
using BELDANOR.Classes;
using BELDANOR.StyleMessageBox;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Xml.Linq;
using Application = System.Windows.Application;

namespace BELDANOR.Pops
{
    public partial class Pop_Export_Select : MetroWindow, INotifyPropertyChanged
    {
        /// <summary>Generates an Excel article total sheet from selected projects ASP and generated system.</summary>
        public void Export_ExcelArticleTotal(Template _template, string _path, ExcelASP _asp, bool _openFile)
        {
            // Everything below runs inside one try, so any exception ends the export and is
            // reported in the error dialog at the end.
            try
            {
                // Stays empty when the template element has no File child, and then the
                // File.Exists check below makes the method return without any message.
                string path_template = "";
                TreeNodeExport entry = new TreeNodeExport("ExcelTotalArticle", _template.xelement.Attribute("Name").Value, "ExcelTotalArticle");
                foreach (XElement fileElement in _template.xelement.Elements("File"))
                {
                    // The loop overwrites on each pass, so when several File elements exist only
                    // the last one counts. Its Val is appended directly to pathsource.
                    path_template = pathsource + fileElement.Attribute("Val").Value;
                }
                // A missing template file ends the export silently: no dialog is shown and nothing
                // is written.
                if (!File.Exists(path_template))
                    return;
                string sheetname = "";
                string filter = "";
                // The export keeps the template's extension, and that extension later decides the
                // save format, so an .xlsm template produces an .xlsm export.
                string extension = System.IO.Path.GetExtension(path_template);
                // _path is concatenated without a separator, so it has to end with one already.
                // For example "C:\out\" plus "Total" plus ".xlsx" gives "C:\out\Total.xlsx".
                string path_export = _path + _template.namegenerated + extension;
                // If a file with that name already exists, the user is asked before it is
                // replaced. Any answer other than Yes returns before anything on disk changes.
                if (File.Exists(path_export))
                    if (XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"), if_languageConverter.ConvertInCode("LANG.IC.FileAlreadyExistsReplaceQ") + "\n" + path_export, XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes)
                        return;
                // The old export is deleted first because File.Copy without an overwrite flag
                // throws when the target exists. From here on the export is a fresh copy of the
                // template.
                if (File.Exists(path_export))
                    File.Delete(path_export);
                File.Copy(path_template, path_export);
                // As with File, only the last Sheet element's Val is kept. It names the worksheet
                // that is filled below.
                foreach (XElement sheetElement in _template.xelement.Elements("Sheet"))
                {
                    sheetname = sheetElement.Attribute("Val").Value;
                }
                // Only the last Filter element's Val is kept. It decides which article kinds are
                // collected.
                foreach (XElement filterElement in _template.xelement.Elements("Filter"))
                {
                    filter = filterElement.Attribute("Val").Value;
                }
                // Both article kinds are collected by default. This holds whenever the filter is
                // empty or one character long.
                bool bMain = true;
                bool bAdditional = true;
                // A filter of two or more characters turns both kinds off and turns back on only
                // those named in it. For example "MainArticle" keeps only harticles, a filter
                // naming both keeps both, and a filter naming neither collects no articles at all.
                if (filter.Length > 1)
                {
                    bMain = false;
                    bAdditional = false;
                    if (filter.Contains("MainArticle"))
                        bMain = true;
                    if (filter.Contains("AdditionalArticle"))
                        bAdditional = true;
                }
                // asp_enum is used twice: once here to collect articles and again later as input
                // to the calculated system rows.
                List<ExcelASP> asp_enum = new List<ExcelASP>();
                List<ExcelArticle> list_article = new List<ExcelArticle>();
                // For the "Project" type the ASP passed in is only used for its header fields. Its
                // articles are not read; instead every entry of the project field is aggregated.
                if (_asp.Type == "Project")
                    asp_enum.AddRange(project.ToList());
                else
                    asp_enum.Add(_asp);
                // Articles from modules and components, and from both harticles and zarticles, all
                // go into the one list_article. A main article and an additional article with the
                // same key are therefore summed into a single row.
                foreach (ExcelASP item in asp_enum)
                {
                    foreach (ExcelModul item_modul in item.moduls)
                    {
                        foreach (ExcelArticle _article in item_modul.harticles)
                        {
                            // bMain only controls harticles. zarticles are checked against
                            // bAdditional further down.
                            if (bMain)
                            {
                                // The merge key is Name, Description, Source and Mark. A new entry
                                // is added only when no entry with that key exists, so the list
                                // never holds two entries with the same key, and First below
                                // always finds that single entry.
                                if (list_article.Any((ExcelArticle x) => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark))
                                {
                                    double count_1 = 0.0;
                                    // The stored quantity is parsed first. If it is not numeric,
                                    // count_1 stays at 0.0.
                                    bool isNumeric = double.TryParse(list_article.First((ExcelArticle x) => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity, out count_1);
                                    double count_2 = 0.0;
                                    // isNumeric is overwritten here, so from now on it only tells
                                    // whether the incoming quantity parsed.
                                    isNumeric = double.TryParse(_article.Quantity, out count_2);
                                    // When the incoming quantity does not parse, count_1 is reset,
                                    // but the condition below then skips the update. The stored
                                    // quantity stays as it was, for example "2" plus "n/a" leaves
                                    // "2".
                                    if (!isNumeric)
                                        count_1 = 0.0;
                                    // Worked example: stored "2" plus incoming "3" becomes "5". A
                                    // stored non-numeric value with incoming "3" becomes "3". The
                                    // sum is written back through double.ToString, so it uses the
                                    // current culture's format.
                                    if (isNumeric)
                                        list_article.First((ExcelArticle x) => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity = (count_1 + count_2).ToString();
                                }
                                else
                                    list_article.Add(_article.Clone());
                            }
                        }
                        // Additional articles follow the same merge rule as main articles. The
                        // bAdditional check comes inside the loop, so the loop still runs through
                        // every article and skips each one.
                        foreach (ExcelArticle _article in item_modul.zarticles)
                        {
                            if (!bAdditional)
                                continue;
                            // Same key of Name, Description, Source and Mark as for main articles.
                            // A zarticle can therefore add to an entry that came from a harticle.
                            if (list_article.Any((ExcelArticle x) => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark))
                            {
                                double count_1 = 0.0;
                                bool isNumeric = double.TryParse(list_article.First((ExcelArticle x) => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity, out count_1);
                                double count_2 = 0.0;
                                // Same parsing as above: only a numeric incoming quantity changes
                                // the stored entry.
                                isNumeric = double.TryParse(_article.Quantity, out count_2);
                                if (!isNumeric)
                                    count_1 = 0.0;
                                if (isNumeric)
                                    list_article.First((ExcelArticle x) => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity = (count_1 + count_2).ToString();
                            }
                            else
                                list_article.Add(_article.Clone());
                        }
                    }
                    // Components are aggregated after the ASP's modules, in the same way. Entries
                    // created by a module keep their position and are only added to here.
                    foreach (ExcelComponent item_component in item.components)
                    {
                        foreach (ExcelArticle _article in item_component.harticles)
                        {
                            // Component harticles also depend on bMain.
                            if (bMain)
                            {
                                if (list_article.Any((ExcelArticle x) => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark))
                                {
                                    double count_1 = 0.0;
                                    // Same quantity summing as for modules. For example, a module
                                    // "1" plus a component "4" gives "5" in one entry.
                                    bool isNumeric = double.TryParse(list_article.First((ExcelArticle x) => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity, out count_1);
                                    double count_2 = 0.0;
                                    isNumeric = double.TryParse(_article.Quantity, out count_2);
                                    if (!isNumeric)
                                        count_1 = 0.0;
                                    if (isNumeric)
                                        list_article.First((ExcelArticle x) => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity = (count_1 + count_2).ToString();
                                }
                                else
                                    list_article.Add(_article.Clone());
                            }
                        }
                        // Component zarticles depend on bAdditional, as the module zarticles do.
                        foreach (ExcelArticle _article in item_component.zarticles)
                        {
                            if (!bAdditional)
                                continue;
                            if (list_article.Any((ExcelArticle x) => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark))
                            {
                                double count_1 = 0.0;
                                // Same summing rule. A non-numeric incoming quantity leaves the
                                // entry unchanged.
                                bool isNumeric = double.TryParse(list_article.First((ExcelArticle x) => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity, out count_1);
                                double count_2 = 0.0;
                                isNumeric = double.TryParse(_article.Quantity, out count_2);
                                if (!isNumeric)
                                    count_1 = 0.0;
                                if (isNumeric)
                                    list_article.First((ExcelArticle x) => x.Name == _article.Name && x.Description == _article.Description && x.Source == _article.Source && x.Mark == _article.Mark).Quantity = (count_1 + count_2).ToString();
                            }
                            else
                                list_article.Add(_article.Clone());
                        }
                    }
                }
                // list_filtered collects hits from all CellFilter conditions of all Row elements.
                // It replaces list_article only when at least one filter was non-empty.
                List<ExcelArticle> list_filtered = new List<ExcelArticle>();
                bool filterActive = false;
                // Filters are read from the same Row and CellValue elements that later say where
                // article values are written. The CellValue's Name picks the article field to
                // compare.
                foreach (XElement rowElement in _template.xelement.Elements("Row"))
                {
                    foreach (XElement cellElement in rowElement.Elements("CellValue"))
                    {
                        // A CellFilter element with a non-empty Val switches on filtering. In that
                        // case the result holds only what the non-empty filters matched, and it
                        // can be empty.
                        foreach (XElement cellFilter in cellElement.Elements("CellFilter"))
                        {
                            if (cellFilter.Attribute("Val").Value.Length <= 0)
                                continue;
                            filterActive = true;
                            // The filters are ORed. Each matching condition appends its hits to
                            // list_filtered, so an article that matches two filters, or one filter
                            // under two rows, is added twice; duplicates are removed once
                            // filtering is done. Comparison is case-insensitive
                            // equality through ToLower. A null field on an article throws and ends
                            // up in the error dialog.
                            switch (cellElement.Attribute("Name").Value)
                            {
                                // The filter text is lowercased on every comparison. For example,
                                // a filter "Cable" matches an article named "CABLE" but not "Cable
                                // 3x1".
                                case "ARTICLE_NAME":
                                    list_filtered.AddRange(list_article.Where((ExcelArticle x) => x.Name.ToLower().Equals(cellFilter.Attribute("Val").Value.ToLower())));
                                    break;
                                case "ARTICLE_UNIT":
                                    list_filtered.AddRange(list_article.Where((ExcelArticle x) => x.Unit.ToLower().Equals(cellFilter.Attribute("Val").Value.ToLower())));
                                    break;
                                case "ARTICLE_NOTE":
                                    list_filtered.AddRange(list_article.Where((ExcelArticle x) => x.Note.ToLower().Equals(cellFilter.Attribute("Val").Value.ToLower())));
                                    break;
                                case "ARTICLE_MARK":
                                    list_filtered.AddRange(list_article.Where((ExcelArticle x) => x.Mark.ToLower().Equals(cellFilter.Attribute("Val").Value.ToLower())));
                                    break;
                                case "ARTICLE_DESCRIPTION":
                                    list_filtered.AddRange(list_article.Where((ExcelArticle x) => x.Description.ToLower().Equals(cellFilter.Attribute("Val").Value.ToLower())));
                                    break;
                                case "ARTICLE_ORDERNUMBER":
                                    list_filtered.AddRange(list_article.Where((ExcelArticle x) => x.OrderNumber.ToLower().Equals(cellFilter.Attribute("Val").Value.ToLower())));
                                    break;
                                case "ARTICLE_TENDER_TYPE":
                                    list_filtered.AddRange(list_article.Where((ExcelArticle x) => x.Tender_Type.ToLower().Equals(cellFilter.Attribute("Val").Value.ToLower())));
                                    break;
                                case "ARTICLE_TENDER_LONG":
                                    // A non-empty filter here adds nothing to the list but still
                                    // counts as an active filter. If it is the only filter, the
                                    // exported article list ends up empty.
                                    break;
                                case "ARTICLE_ONSITE":
                                    // Only the exact uppercase texts "TRUE" and "FALSE" select
                                    // anything. Any other non-empty value, such as "true", counts
                                    // as an active filter and matches nothing.
                                    if (cellFilter.Attribute("Val").Value == "TRUE")
                                        list_filtered.AddRange(list_article.Where((ExcelArticle x) => x.OnSite));
                                    if (cellFilter.Attribute("Val").Value == "FALSE")
                                        list_filtered.AddRange(list_article.Where((ExcelArticle x) => !x.OnSite));
                                    break;
                                case "ARTICLE_SOURCE":
                                    list_filtered.AddRange(list_article.Where((ExcelArticle x) => x.Source.ToLower().Equals(cellFilter.Attribute("Val").Value.ToLower())));
                                    break;
                                // Quantities are compared as text, so a filter "5" does not match
                                // a summed quantity written as "5.5" or any other spelling of the
                                // number.
                                case "ARTICLE_QUANTITY":
                                    list_filtered.AddRange(list_article.Where((ExcelArticle x) => x.Quantity.ToLower().Equals(cellFilter.Attribute("Val").Value.ToLower())));
                                    break;
                                case "ARTICLE_SUPPLIER":
                                    list_filtered.AddRange(list_article.Where((ExcelArticle x) => x.Supplier.ToLower().Equals(cellFilter.Attribute("Val").Value.ToLower())));
                                    break;
                                case "ARTICLE_GROUP":
                                    list_filtered.AddRange(list_article.Where((ExcelArticle x) => x.Group.ToLower().Equals(cellFilter.Attribute("Val").Value.ToLower())));
                                    break;
                                case "ARTICLE_MANUFACTURER_LONG":
                                    list_filtered.AddRange(list_article.Where((ExcelArticle x) => x.Manufacturer_Long.ToLower().Equals(cellFilter.Attribute("Val").Value.ToLower())));
                                    break;
                                case "ARTICLE_MANUFACTURER_SHORT":
                                    list_filtered.AddRange(list_article.Where((ExcelArticle x) => x.Manufacturer_Short.ToLower().Equals(cellFilter.Attribute("Val").Value.ToLower())));
                                    break;
                                case "ARTICLE_EAN":
                                    list_filtered.AddRange(list_article.Where((ExcelArticle x) => x.EAN.ToLower().Equals(cellFilter.Attribute("Val").Value.ToLower())));
                                    break;
                                case "ARTICLE_COMMENT":
                                    list_filtered.AddRange(list_article.Where((ExcelArticle x) => x.Comment.ToLower().Equals(cellFilter.Attribute("Val").Value.ToLower())));
                                    break;
                                case "ARTICLE_TENDER_GROUP":
                                    list_filtered.AddRange(list_article.Where((ExcelArticle x) => x.Tender_Group.ToLower().Equals(cellFilter.Attribute("Val").Value.ToLower())));
                                    break;
                                case "ARTICLE_TENDER_SHORT":
                                    // A non-empty filter here, like ARTICLE_TENDER_LONG, matches
                                    // nothing but still counts as an active filter.
                                    break;
                            }
                        }
                    }
                }
                // Distinct removes the repeats added when one entry matched several filters or
                // rows. It uses ExcelArticle's equality, and the repeats are the same list_article
                // entries.
                if (filterActive)
                    list_article = list_filtered.Distinct().ToList();
                // The sort happens before the calculated system rows are appended. Those rows
                // therefore always follow the sorted articles, in the order of the CellSpecial
                // elements rather than sorted.
                list_article = list_article.OrderBy((ExcelArticle s) => s.Manufacturer_Long).ThenBy((ExcelArticle s) => s.Group).ThenBy((ExcelArticle s) => s.Name).ToList();
                // Each CellSpecial entry with a non-empty Val appends one blank separator article
                // followed by the rows its calculation returns. These rows bypass the merge step,
                // the filters and the sort.
                foreach (XElement systemElement in _template.xelement.Elements("System"))
                {
                    foreach (XElement cellSpecial in systemElement.Elements("CellSpecial"))
                    {
                        // Name picks the calculation, and Val only acts as an on switch. A missing
                        // Name or Val attribute throws and ends in the error dialog.
                        string name = cellSpecial.Attribute("Name").Value;
                        string val = cellSpecial.Attribute("Val").Value;
                        switch (name)
                        {
                            // Unknown names fall through the switch and add nothing, not even a
                            // separator.
                            case "WIRES_COUNT":
                                if (val.Length > 0)
                                {
                                    // Only Quantity and Unit are set on the separator. Every other
                                    // field keeps its default, so the row's cells get whatever
                                    // those defaults give.
                                    list_article.Add(new ExcelArticle
                                    {
                                        Quantity = "",
                                        Unit = ""
                                    });
                                    // The calculation gets asp_enum, so in the "Project" case it
                                    // covers every project entry, not just _asp.
                                    list_article.AddRange(CALC_ArticleSumWires_COUNT(asp_enum));
                                }
                                break;
                            case "WIRES_LENGTH":
                                if (val.Length > 0)
                                {
                                    list_article.Add(new ExcelArticle
                                    {
                                        Quantity = "",
                                        Unit = ""
                                    });
                                    list_article.AddRange(CALC_ArticleSumWires_LENGTH(asp_enum));
                                }
                                break;
                            case "WIRES_CONNECTIONPOINTS":
                                if (val.Length > 0)
                                {
                                    list_article.Add(new ExcelArticle
                                    {
                                        Quantity = "",
                                        Unit = ""
                                    });
                                    // Unlike the other cases, this calculation returns a single
                                    // article. It is appended with Add rather than AddRange.
                                    list_article.Add(CALC_ArticleSumWires_CONNECTIONPOINTS(asp_enum));
                                }
                                break;
                            case "DATAPOINTS_DEVICES":
                                if (val.Length > 0)
                                {
                                    list_article.Add(new ExcelArticle
                                    {
                                        Quantity = "",
                                        Unit = ""
                                    });
                                    // Device datapoint rows are appended after any wire rows added
                                    // before them, following the template's element order.
                                    list_article.AddRange(CALC_ArticleSumDatapoints_DEVICES(asp_enum));
                                }
                                break;
                            case "DATAPOINTS_COMMUNICATION":
                                if (val.Length > 0)
                                {
                                    list_article.Add(new ExcelArticle
                                    {
                                        Quantity = "",
                                        Unit = ""
                                    });
                                    // As in the other cases, the rows come from all entries in
                                    // asp_enum.
                                    list_article.AddRange(CALC_ArticleSumDatapoints_COMMUNICATION(asp_enum));
                                }
                                break;
                            case "DATAPOINTS_COMMUNICATION_TYPE":
                                if (val.Length > 0)
                                {
                                    list_article.Add(new ExcelArticle
                                    {
                                        Quantity = "",
                                        Unit = ""
                                    });
                                    // This case and the signal case below each add their own
                                    // separator, so enabling both gives two blank rows between
                                    // their blocks.
                                    list_article.AddRange(CALC_ArticleSumDatapoints_COMMUNICATION_TYPE(asp_enum));
                                }
                                break;
                            case "DATAPOINTS_COMMUNICATION_TYPE_SIGNAL":
                                if (val.Length > 0)
                                {
                                    list_article.Add(new ExcelArticle
                                    {
                                        Quantity = "",
                                        Unit = ""
                                    });
                                    list_article.AddRange(CALC_ArticleSumDatapoints_COMMUNICATION_TYPE_SIGNAL(asp_enum));
                                }
                                break;
                        }
                    }
                }
                // The workbook is loaded from the copied export file, not from the template, and
                // is saved back over that same path below.
                Workbook book = new Workbook();
                book.LoadFromFile(path_export);
                // The worksheet is looked up by the Sheet name taken from the template element, so
                // that name has to match a sheet in the template workbook.
                Worksheet sheet = book.Worksheets[sheetname];
                // CellSystem entries write one ASP-level value into fixed cells. In the "Project"
                // case these values still come from the _asp passed in.
                foreach (XElement systemElement in _template.xelement.Elements("System"))
                {
                    foreach (XElement cell_system in systemElement.Elements("CellSystem"))
                    {
                        // Val holds a comma-separated list of full cell addresses. Name picks
                        // which ASP field to write.
                        string value = cell_system.Attribute("Val").Value;
                        string cellText = "";
                        string name = cell_system.Attribute("Name").Value;
                        value = cell_system.Attribute("Val").Value;
                        // Names not listed below write the text "nD" into the given cells.
                        switch (name)
                        {
                            case "KEY_ASP":
                                cellText = _asp.KEY_ASP;
                                break;
                            case "KEY_CPU":
                                cellText = _asp.KEY_CPU;
                                break;
                            case "R1":
                                cellText = _asp.R1;
                                break;
                            case "R2":
                                cellText = _asp.R2;
                                break;
                            case "R3":
                                cellText = _asp.R3;
                                break;
                            case "R4":
                                cellText = _asp.R4;
                                break;
                            case "R5":
                                cellText = _asp.R5;
                                break;
                            case "R6":
                                cellText = _asp.R6;
                                break;
                            case "R7":
                                cellText = _asp.R7;
                                break;
                            case "R8":
                                cellText = _asp.R8;
                                break;
                            case "R9":
                                cellText = _asp.R9;
                                break;
                            case "R10":
                                cellText = _asp.R10;
                                break;
                            case "R11":
                                cellText = _asp.R11;
                                break;
                            case "R12":
                                cellText = _asp.R12;
                                break;
                            case "R13":
                                cellText = _asp.R13;
                                break;
                            case "R14":
                                cellText = _asp.R14;
                                break;
                            case "R15":
                                cellText = _asp.R15;
                                break;
                            case "R16":
                                cellText = _asp.R16;
                                break;
                            case "R17":
                                cellText = _asp.R17;
                                break;
                            case "R18":
                                cellText = _asp.R18;
                                break;
                            case "R19":
                                cellText = _asp.R19;
                                break;
                            case "KEY_ASP_DESCRIPTION":
                                cellText = _asp.KEY_ASP_DESCRIPTION;
                                break;
                            case "KEY_INSTALLATION":
                                cellText = _asp.KEY_INSTALLATION;
                                break;
                            case "KEY_ASP_NAME":
                                cellText = _asp.KEY_ASP_NAME;
                                break;
                            case "KEY_BUILDING":
                                cellText = _asp.KEY_BUILDING;
                                break;
                            case "KEY_PROPERTY":
                                cellText = _asp.KEY_PROPERTY;
                                break;
                            case "KEY_ASPISP_GENERATED":
                                cellText = _asp.key_asp_generated;
                                break;
                            default:
                                cellText = "nD";
                                break;
                        }
                        // Addresses of one character or less are skipped, so a system cell address
                        // needs at least a column and a row, as in "B2".
                        if (value.Length <= 1)
                            continue;
                        // Spaces are removed before splitting. For example "B2, D4" becomes
                        // "B2,D4", and the list is then ["D4","B2"] because of the Reverse.
                        value = value.Replace(" ", string.Empty);
                        List<string> work = value.Split(',').Reverse().ToList();
                        for (int j = 0; j < work.Count(); j++)
                        {
                            // Each address gets the same text. It is written as rich text,
                            // replacing whatever the template had in that cell.
                            sheet.Range[work[j]].RichText.Text = cellText;
                        }
                    }
                }
                // Each Row element writes the whole article list, separators and calculated rows
                // included. Several Row elements therefore produce several copies of the list at
                // different start rows.
                foreach (XElement rowElement in _template.xelement.Elements("Row"))
                {
                    // Val must be an integer row number. Anything else makes Convert.ToInt32 throw
                    // and ends in the error dialog.
                    int line_start = Convert.ToInt32(rowElement.Attribute("Val").Value);
                    // Articles are written in list order, one sheet row each, starting at the row
                    // given by Val.
                    for (int i = 0; i < list_article.Count; i++)
                    {
                        foreach (XElement cellElement in rowElement.Elements("CellValue"))
                        {
                            string value = cellElement.Attribute("Val").Value;
                            // Worked example: with a start row of 5, the article at index 2 goes
                            // to row "7".
                            string line_this = (i + line_start).ToString();
                            string cellText = "";
                            string name = cellElement.Attribute("Name").Value;
                            ExcelArticle _article = list_article[i];
                            // Names not listed below write "nD" into the cell.
                            switch (name)
                            {
                                case "ARTICLE_FX1":
                                    cellText = _article.FX1;
                                    break;
                                case "ARTICLE_FX2":
                                    cellText = _article.FX2;
                                    break;
                                case "ARTICLE_FX3":
                                    cellText = _article.FX3;
                                    break;
                                case "ARTICLE_FX4":
                                    cellText = _article.FX4;
                                    break;
                                case "ARTICLE_FX5":
                                    cellText = _article.FX5;
                                    break;
                                case "ARTICLE_FX6":
                                    cellText = _article.FX6;
                                    break;
                                case "ARTICLE_FX7":
                                    cellText = _article.FX7;
                                    break;
                                case "ARTICLE_FX8":
                                    cellText = _article.FX8;
                                    break;
                                case "ARTICLE_FX9":
                                    cellText = _article.FX9;
                                    break;
                                case "ARTICLE_FX10":
                                    cellText = _article.FX10;
                                    break;
                                case "ARTICLE_FX11":
                                    cellText = _article.FX11;
                                    break;
                                case "ARTICLE_FX12":
                                    cellText = _article.FX12;
                                    break;
                                case "ARTICLE_FX13":
                                    cellText = _article.FX13;
                                    break;
                                case "ARTICLE_FX14":
                                    cellText = _article.FX14;
                                    break;
                                case "ARTICLE_FX15":
                                    cellText = _article.FX15;
                                    break;
                                case "ARTICLE_NAME":
                                    cellText = _article.Name;
                                    break;
                                case "ARTICLE_UNIT":
                                    cellText = _article.Unit;
                                    break;
                                case "ARTICLE_NOTE":
                                    cellText = _article.Note;
                                    break;
                                case "ARTICLE_MARK":
                                    cellText = _article.Mark;
                                    break;
                                case "ARTICLE_DESCRIPTION":
                                    cellText = _article.Description;
                                    break;
                                case "ARTICLE_ORDERNUMBER":
                                    cellText = _article.OrderNumber;
                                    break;
                                case "ARTICLE_TENDER_TYPE":
                                    cellText = _article.Tender_Type;
                                    break;
                                case "ARTICLE_TENDER_LONG":
                                    cellText = _article.Tender_Long;
                                    break;
                                case "ARTICLE_ONSITE":
                                    // OnSite is shown as "X" when true and as an empty cell when
                                    // false.
                                    cellText = (_article.OnSite ? "X" : "");
                                    break;
                                case "ARTICLE_SOURCE":
                                    cellText = _article.Source;
                                    break;
                                case "ARTICLE_QUANTITY":
                                    cellText = _article.Quantity;
                                    break;
                                case "ARTICLE_SUPPLIER":
                                    cellText = _article.Supplier;
                                    break;
                                case "ARTICLE_GROUP":
                                    cellText = _article.Group;
                                    break;
                                case "ARTICLE_MANUFACTURER_LONG":
                                    cellText = _article.Manufacturer_Long;
                                    break;
                                case "ARTICLE_MANUFACTURER_SHORT":
                                    cellText = _article.Manufacturer_Short;
                                    break;
                                case "ARTICLE_EAN":
                                    cellText = _article.EAN;
                                    break;
                                case "ARTICLE_COMMENT":
                                    cellText = _article.Comment;
                                    break;
                                case "ARTICLE_TENDER_GROUP":
                                    cellText = _article.Tender_Group;
                                    break;
                                case "ARTICLE_TENDER_SHORT":
                                    cellText = _article.Tender_Short;
                                    break;
                                default:
                                    cellText = "nD";
                                    break;
                            }
                            // Here only an empty Val is skipped. The system cells above instead
                            // skip anything of one character or less.
                            if (value.Length <= 0)
                                continue;
                            value = value.Replace(" ", string.Empty);
                            // Val lists column letters only. The row number is appended per
                            // article, so "A, C" on row 7 writes C7 and then A7.
                            List<string> work = value.Split(',').Reverse().ToList();
                            for (int j = 0; j < work.Count(); j++)
                            {
                                // A part is used only if it contains an uppercase letter.
                                // Lowercase columns such as "c", and purely numeric parts, are
                                // skipped without any message.
                                if (Regex.IsMatch(work[j], "[A-Z]"))
                                    sheet.Range[work[j] + line_this].RichText.Text = cellText;
                            }
                        }
                    }
                }
                // Recalculates the formulas in the workbook, so template formulas that refer to
                // the written cells show updated values in the saved file.
                book.CalculateAllValue();
                // .xlsm exports are saved explicitly with FileFormat.Version2010. All other
                // extensions use the default SaveToFile overload.
                if (extension == ".xlsm")
                    book.SaveToFile(path_export, FileFormat.Version2010);
                else
                    book.SaveToFile(path_export);
                // Opening goes through the shell with UseShellExecute, so the program associated
                // with the extension opens the file.
                if (_openFile)
                    try
                    {
                        // A Win32Exception here, for example when no program is associated with
                        // the extension, is ignored. The export counts as done because the file is
                        // already saved.
                        System.Diagnostics.Process.Start(new ProcessStartInfo(path_export)
                        {
                            UseShellExecute = true
                        });
                    }
                    catch (Win32Exception)
                    {
                    }
                // Forces a garbage collection before the method returns.
                GC.Collect();
            }
            catch (Exception ex)
            {
                // Any failure, including a missing attribute on a template element, resets a wait
                // cursor set elsewhere and shows the full exception rowElement. Nothing is rethrown, and
                // an export file copied before the failure is left on disk.
                Mouse.OverrideCursor = null;
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
    }
}
