/*
 * Builds the rows of a total list: GetTotalList collects the components under an item and turns
 * their articles, additional articles, datapoints, wires and bus devices, plus the item's room
 * pages, into ExcelTotalList rows. Rows that share a key are merged by adding their quantities.
 * Flags on the template row decide which kinds of rows are produced. Component articles form the
 * first block, which is sorted and then filtered or spaced. The other kinds are merged separately,
 * sorted and spaced, and appended after two empty rows. Excel_SortTotalList orders a block by page
 * type, then by manufacturer, group and name, comparing digit runs as numbers.
 */
using BELDANOR.Cache;
using BELDANOR.Converters;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Project.Excel;
using BELDANOR.Project.Items;
using BELDANOR.References;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace BELDANOR.Project;

public partial class ProjectDatabase
{
    #region TAB [TOTALLIST]

    /// <summary>
    /// Template is used only for its flags and filters, not copied into the result. The returned
    /// list is built from clones, so the rows in the per-kind lists below are never changed by
    /// merging.
    /// </summary>
    private List<ExcelTotalList> GetTotalList(IItem ItemToSearch, ExcelTotalList Template)
    {
        ObservableCollection<RefComponent> xComponents = new ObservableCollection<RefComponent>();

        // GetComponents fills the collection with the components found under ItemToSearch. Every
        // row built below comes from these components, except the room rows.
        GetComponents(ItemToSearch, xComponents);

        List<RefDatapoint> xDatapoints = xComponents.SelectMany(component => component.ComponentDatapoints).Select(datapoint => datapoint).ToList();
        List<RefWire>      xWires = xComponents.SelectMany(component => component.ComponentWires).Select(wire => wire).ToList();

        // Article rows go into one list, and each datapoint or wire kind gets its own list. This
        // lets the template include each kind on its own, and keeps the kinds from merging with
        // the component articles, which use a different key.
        List<ExcelTotalList> xListComponents          = new List<ExcelTotalList>();
        List<ExcelTotalList> xListDatapointsProtocol  = new List<ExcelTotalList>();
        List<ExcelTotalList> xListDatapointsDataTypess = new List<ExcelTotalList>();
        List<ExcelTotalList> xListDatapointsSignalTypes  = new List<ExcelTotalList>();
        List<ExcelTotalList> xListDatapointsLvbs    = new List<ExcelTotalList>();

        List<ExcelTotalList> xListWiresDistance    = new List<ExcelTotalList>();
        List<ExcelTotalList> xListWiresConnections = new List<ExcelTotalList>();
        List<ExcelTotalList> xListWiresPoints      = new List<ExcelTotalList>();

        List<ExcelTotalList> xListBusDevices = new List<ExcelTotalList>();

        foreach (RefComponent item in xComponents)
        {
            if (Template.AddArticles is true)
            {
                foreach (RefArticle article in item.ComponentArticles)
                {
                    var articleToAdd = new ExcelTotalList();
                    articleToAdd.InputRefComponent(item);
                    articleToAdd.InputRefArticle(article);
                    articleToAdd.PageType = item.pageReference.PageType.ToString();
                    articleToAdd.ArticleType = "Article";
                    // The row's quantity after InputRefArticle is combined with the component's
                    // ComponentFaktor through SumValueWithFaktor and stored back as text. The same
                    // pattern repeats for every row kind below.
                    articleToAdd.ArticleQuantity = SumValueWithFaktor(articleToAdd.ArticleQuantity, item.ComponentFaktor).ToString();

                    xListComponents.Add(articleToAdd);
                }
            }

            if (Template.AddAdditionals is true)
            {
                foreach (RefArticle article in item.ComponentAdditionalArticles)
                {
                    var articleToAdd = new ExcelTotalList();
                    articleToAdd.InputRefComponent(item);
                    articleToAdd.InputRefArticle(article);
                    articleToAdd.PageType = item.pageReference.PageType.ToString();
                    articleToAdd.ArticleType = "Additional";
                    articleToAdd.ArticleQuantity = SumValueWithFaktor(articleToAdd.ArticleQuantity, item.ComponentFaktor).ToString();

                    xListComponents.Add(articleToAdd);
                }
            }

            // Each datapoint always adds one protocol, one protocol-type and one signal-type row.
            // Datapoint rows take only article data, not component data, through InputRefArticle.
            foreach (RefDatapoint datapoint in item.ComponentDatapoints)
            {
                RefArticle articleProtocol = datapoint.GetArticleProtocol();
                var        xDataRow      = new ExcelTotalList();
                xDataRow.InputRefArticle(articleProtocol);
                xDataRow.PageType = item.pageReference.PageType.ToString();
                xDataRow.ArticleQuantity = SumValueWithFaktor(xDataRow.ArticleQuantity, item.ComponentFaktor).ToString();
                xListDatapointsProtocol.Add(xDataRow);

                RefArticle articleProtocolType = datapoint.GetArticleProtocolType();
                var        xDataType        = new ExcelTotalList();
                xDataType.InputRefArticle(articleProtocolType);
                xDataType.PageType = item.pageReference.PageType.ToString();
                xDataType.ArticleQuantity = SumValueWithFaktor(xDataType.ArticleQuantity, item.ComponentFaktor).ToString();
                xListDatapointsDataTypess.Add(xDataType);

                RefArticle articleProtocolTypeSignal = datapoint.GetArticleProtocolTypeSignal();
                var        xSignalType        = new ExcelTotalList();
                xSignalType.InputRefArticle(articleProtocolTypeSignal);
                xSignalType.PageType = item.pageReference.PageType.ToString();
                xSignalType.ArticleQuantity = SumValueWithFaktor(xSignalType.ArticleQuantity, item.ComponentFaktor).ToString();
                xListDatapointsSignalTypes.Add(xSignalType);

                // The continue skips only the LVB row. The three rows above are already added for
                // this datapoint.
                if (string.IsNullOrWhiteSpace(datapoint.DatapointLvb))
                {
                    continue;
                }

                RefArticle articleProtocolTypeLvb = datapoint.GetArticleProtocolTypeLvb();
                var        xDataLvb        = new ExcelTotalList();
                xDataLvb.InputRefArticle(articleProtocolTypeLvb);
                xDataLvb.PageType = item.pageReference.PageType.ToString();
                xDataLvb.ArticleQuantity = SumValueWithFaktor(xDataLvb.ArticleQuantity, item.ComponentFaktor).ToString();
                xListDatapointsLvbs.Add(xDataLvb);
            }

            // Each wire adds a distance, a points and a connections row, with no condition.
            foreach (RefWire wire in item.ComponentWires)
            {
                RefArticle articleDistance = wire.GetArticleDistance();
                var        xWireDistance        = new ExcelTotalList();
                xWireDistance.InputRefArticle(articleDistance);
                xWireDistance.PageType = item.pageReference.PageType.ToString();
                xWireDistance.ArticleQuantity = SumValueWithFaktor(xWireDistance.ArticleQuantity, item.ComponentFaktor).ToString();
                xListWiresDistance.Add(xWireDistance);

                RefArticle articlePoints = wire.GetArticlePoints();
                var        xWirePoints        = new ExcelTotalList();
                xWirePoints.InputRefArticle(articlePoints);
                xWirePoints.PageType = item.pageReference.PageType.ToString();
                xWirePoints.ArticleQuantity = SumValueWithFaktor(xWirePoints.ArticleQuantity, item.ComponentFaktor).ToString();
                xListWiresPoints.Add(xWirePoints);

                RefArticle articleConnections = wire.GetArticleConnections();
                var        xWireConnections        = new ExcelTotalList();
                xWireConnections.InputRefArticle(articleConnections);
                xWireConnections.PageType = item.pageReference.PageType.ToString();
                xWireConnections.ArticleQuantity = SumValueWithFaktor(xWireConnections.ArticleQuantity, item.ComponentFaktor).ToString();
                xListWiresConnections.Add(xWireConnections);
            }

            /*==== Add bus devices ==========*/
            {
                string nameOfCommunication = string.Empty;
                bool   hasSoftwareCommunication = false;

                // The loop does not stop at the first match, so the protocol of the last matching
                // datapoint becomes the name. hasSoftwareCommunication stays true once any match
                // is software. Example: protocols A (software) then B (not software) give the name
                // B and the flag true.
                foreach (var datapoint in item.ComponentDatapoints)
                {
                    // Check if the FIND FIRST is a software
                    if (G_CacheResources.G.xItemResourceDpcom.Dpcoms.Any(x => x.Name == datapoint.DatapointProtocol))
                    {
                        // Any has already shown that a match exists, so First with the same
                        // predicate finds it and does not throw.
                        if (G_CacheResources.G.xItemResourceDpcom.Dpcoms.First(x => x.Name == datapoint.DatapointProtocol).Type == DatapointCommunicationType.software)
                        {
                            hasSoftwareCommunication = true;
                            nameOfCommunication = datapoint.DatapointProtocol;
                        }
                        else
                        {
                            nameOfCommunication = datapoint.DatapointProtocol;
                        }
                    }
                }

                // A calculation row is added when the component is marked as a bus device or has a
                // software protocol. If no datapoint protocol matched a Dpcom, nameOfCommunication
                // is still empty.
                if (item.ComponentBusDevice | hasSoftwareCommunication)
                {
                    /*==== ADD VIRTUAL CALCULATION BUS DEVICES ====*/

                    var articleBusDevices = new ExcelTotalList();
                    articleBusDevices.ArticleType         = LanguageConverter.ConvertInCode("Calculation");
                    articleBusDevices.ArticleUnit         = "-";
                    articleBusDevices.ArticleManufacturerL = "BELDANOR-BD";
                    articleBusDevices.ArticleManufacturerS = "BELDANOR";
                    articleBusDevices.ArticleName         = nameOfCommunication;
                    articleBusDevices.ArticleDescription  = string.Empty;
                    articleBusDevices.ArticleGroup        = LanguageConverter.ConvertInCode("ComponentBusDevices");
                    articleBusDevices.PageType            = item.pageReference.PageType.ToString();
                    // Each qualifying component counts as one bus device before its factor is
                    // applied.
                    articleBusDevices.ArticleQuantity     = SumValueWithFaktor("1", item.ComponentFaktor).ToString();

                    xListBusDevices.Add(articleBusDevices);
                }
            } /*==== END ====*/
        }

        // COMPRESS
        var xListToCompress = new List<ExcelTotalList>();

        if (Template.ObserveMark == true)
        {
            // The dictionary is built from the still-empty list, so it starts empty. Each key ends
            // up pointing at the clone that collects the summed quantity for that key.
            Dictionary<string, ExcelTotalList> groupedDict = xListToCompress.ToDictionary(
                x => $"{x.ArticleName}|{x.ArticleOrder}|{x.ArticleOnSite.ToString()}|{x.PageType}|{x.ArticleMark}",
                x => x);

            foreach (ExcelTotalList x in xListComponents)
            {
                // The mark is part of the key here, so rows with equal name, order, on-site flag
                // and page type but different ArticleMark stay separate. Example: two rows of the
                // same article, marked M1 and M2, remain two rows.
                string key = $"{x.ArticleName}|{x.ArticleOrder}|{x.ArticleOnSite.ToString()}|{x.PageType}|{x.ArticleMark}";

                if (groupedDict.TryGetValue(key, out ExcelTotalList xFound))
                {
                    xFound.ArticleQuantity = AdditionValue(xFound.ArticleQuantity, x.ArticleQuantity).ToString();
                }
                else
                {
                    // The first row seen for a key is cloned and keeps its other fields. Later
                    // rows with that key only add their quantity to it.
                    ExcelTotalList xClone = x.Clone();
                    xListToCompress.Add(xClone);
                    groupedDict[key] = xClone;
                }
            }
        }
        else
        {
            Dictionary<string, ExcelTotalList> groupedDict = xListToCompress.ToDictionary(
                x => $"{x.ArticleName}|{x.ArticleOrder}|{x.ArticleOnSite.ToString()}|{x.PageType}",
                x => x);

            foreach (ExcelTotalList x in xListComponents)
            {
                // Without ObserveMark the mark is left out of the key. The two rows from the
                // example above merge into one, with the quantities added.
                string key = $"{x.ArticleName}|{x.ArticleOrder}|{x.ArticleOnSite.ToString()}|{x.PageType}";

                if (groupedDict.TryGetValue(key, out ExcelTotalList xFound))
                {
                    xFound.ArticleQuantity = AdditionValue(xFound.ArticleQuantity, x.ArticleQuantity).ToString();
                }
                else
                {
                    ExcelTotalList xClone = x.Clone();
                    xListToCompress.Add(xClone);
                    groupedDict[key] = xClone;
                }
            }

            foreach (ExcelTotalList x in xListToCompress)
            {
                // Mark is cleared on every merged row, because each row may now stand for several
                // source rows.
                x.Mark = null;
            }



        }

        // With either filter set, the sorted block is passed to Excel_FilterTotalList; otherwise
        // it is passed to Excel_SpaceTotalList. Both run after sorting.
        if (!string.IsNullOrEmpty(Template.FilterA) || !string.IsNullOrEmpty(Template.FilterB))
        {
            xListToCompress = Excel_SortTotalList(xListToCompress);
            xListToCompress = Excel_FilterTotalList(Template, xListToCompress);
        }
        else
        {
            xListToCompress = Excel_SortTotalList(xListToCompress);
            xListToCompress = Excel_SpaceTotalList(xListToCompress);
        }

        // =================================================
        // 2. ADD ADDITIONAL LISTS
        // =================================================
        var xListToCompressAdd = new List<ExcelTotalList>();

        // Create a dictionary for fast lookups by key
        Dictionary<string, ExcelTotalList> dictAdd = xListToCompressAdd.GroupBy(x => $"{x.ArticleName}|{x.ArticleOrder}|{x.ArticleManufacturerL}|{x.PageType}")
                                                                       .ToDictionary(g => g.Key, g => g.First());

        // Build your source list
        var xListTotal = new List<ExcelTotalList>();

        // The lists are appended in a fixed order: bus devices, protocols, data types, signal
        // types, LVBs, wire distances, points, connections, then room types. When rows merge, the
        // first row seen for a key supplies every field except the quantity.
        if (Template.AddBusDevices == true)
        {
            xListTotal.AddRange(xListBusDevices);
        }

        if (Template.AddDatapointsProtocol == true)
        {
            xListTotal.AddRange(xListDatapointsProtocol);
        }

        if (Template.AddDatapointsProtocolType == true)
        {
            xListTotal.AddRange(xListDatapointsDataTypess);
        }

        if (Template.AddDatapointsProtocolTypeSignal == true)
        {
            xListTotal.AddRange(xListDatapointsSignalTypes);
        }

        if (Template.AddDatapointsProtocolTypeLvb == true)
        {
            xListTotal.AddRange(xListDatapointsLvbs);
        }

        if (Template.AddWiresDistance == true)
        {
            xListTotal.AddRange(xListWiresDistance);
        }

        if (Template.AddWiresPoints == true)
        {
            xListTotal.AddRange(xListWiresPoints);
        }

        if (Template.AddWiresConnections == true)
        {
            xListTotal.AddRange(xListWiresConnections);
        }

        if (Template.AddRoomTypes == true)
        {
            var rooms = new List<xRoomPage>();
            // GetRooms fills the list with the room pages found under ItemToSearch.
            GetRooms(ItemToSearch, rooms);

            var xAddList = new List<ExcelTotalList>();
            var addedRoomTypeKeys = new List<string>();
            foreach (xRoomPage page in rooms)
            {
                // Room pages sharing a SystemGeneratedKey yield one row. Room rows get no factor
                // and keep the quantity set by InputRefArticle.
                if (addedRoomTypeKeys.Contains(page.PageReference.SystemGeneratedKey) is false)
                {
                    var article = new ExcelTotalList();
                    article.InputRefArticle(page.GetArticle());
                    article.PageType = page.PageReference.PageType.ToString();

                    xAddList.Add(article);
                    addedRoomTypeKeys.Add(page.PageReference.SystemGeneratedKey);
                }
            }

            // ADD THE ROOM TYPES
            xListTotal.AddRange(xAddList);
        }

        // =========================================================
        // 3. ADDITIONAL ARTICLES
        // =========================================================
        foreach (ExcelTotalList xDataRow in xListTotal)
        {
            // This key uses the long manufacturer name instead of the on-site flag and the mark.
            // Rows of different kinds that resolve to the same article, order, manufacturer and
            // page type are therefore merged into one row.
            string key = new StringBuilder().Append(xDataRow.ArticleName)
                                            .Append("|")
                                            .Append(xDataRow.ArticleOrder)
                                            .Append("|")
                                            .Append(xDataRow.ArticleManufacturerL)
                                            .Append("|")
                                            .Append(xDataRow.PageType)
                                            .ToString();

            if (dictAdd.TryGetValue(key, out ExcelTotalList foundRow))
            {
                foundRow.ArticleQuantity = AdditionValue(foundRow.ArticleQuantity, xDataRow.ArticleQuantity).ToString();
            }
            else
            {
                ExcelTotalList newItem = xDataRow.Clone();
                xListToCompressAdd.Add(newItem);
                dictAdd[key] = newItem;
            }
        }
        // The extra block and its separator rows are appended only when at least one additional
        // row exists. An empty selection leaves the article block unchanged.
        if (xListToCompressAdd.Count > 0)
        {
            xListToCompressAdd = Excel_SortTotalList(xListToCompressAdd);
            xListToCompressAdd = Excel_SpaceTotalList(xListToCompressAdd);

            // The same empty instance is added twice, so both separator rows refer to one object.
            // They are added after sorting, so they stay directly between the two blocks.
            var title = new ExcelTotalList();
            xListToCompress.Add(title);
            xListToCompress.Add(title);

            xListToCompress.AddRange(xListToCompressAdd);
        }



        // The result is the sorted article block, followed, when present, by the two separator
        // rows and the sorted additional block.
        return xListToCompress;
    }

    /// <summary>
    /// Only rows whose PageType is "System", "Room" or "None" are returned, in that group order. A
    /// row with any other PageType is left out of the result.
    /// </summary>
    public List<ExcelTotalList> Excel_SortTotalList(List<ExcelTotalList> articles)
    {
        // *Convert* the portions of the string that can be integers into into integers:
        Func<string, object> convert = (str) =>
        {
            // A digit run too long for int, such as 99999999999, fails TryParse and is compared as
            // a string.
            if (int.TryParse(str, out int number))
                return number;
            else
                return str;
        };
        // Spaces are removed, and Regex.Split with a capturing group keeps the digit runs as
        // separate parts. For example, "Cable 10" becomes "Cable", 10, "" and "Cable9" becomes
        // "Cable", 9, "". The sequences are compared by EnumerableComparer, first by manufacturer,
        // then by group, then by name.
        var sorted1 = articles.Where(x => x.PageType == "System").OrderBy(str => Regex.Split(str.ArticleManufacturerL.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                              .ThenBy(str => Regex.Split(str.ArticleGroup.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                              .ThenBy(str => Regex.Split(str.ArticleName.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>());

        var sorted2 = articles.Where(x => x.PageType == "Room").OrderBy(str => Regex.Split(str.ArticleManufacturerL.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                              .ThenBy(str => Regex.Split(str.ArticleGroup.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                              .ThenBy(str => Regex.Split(str.ArticleName.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>());

        var sorted3 = articles.Where(x => x.PageType == "None").OrderBy(str => Regex.Split(str.ArticleManufacturerL.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                              .ThenBy(str => Regex.Split(str.ArticleGroup.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
                              .ThenBy(str => Regex.Split(str.ArticleName.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>());



        // The caller's list is not changed. A new list is returned that joins the three sorted
        // groups in order.
        articles = sorted1.ToList();
        articles.AddRange(sorted2.ToList());
        articles.AddRange(sorted3.ToList());
        return articles;
    }

    #endregion
}
