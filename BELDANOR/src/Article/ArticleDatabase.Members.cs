using BELDANOR.Article.Items;
using BELDANOR.Converters;
using BELDANOR.DragDrop;
using BELDANOR.References;
using BELDANOR.Sql;
using BELDANOR.Windows;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace BELDANOR.Article
{
    public partial class ArticleDatabase
    {
        /// <summary>
        /// Invisible root of the tree: holds the articles, components and descriptions databases,
        /// whose nodes the tree shows.
        /// </summary>
        private aItem aItemDefault = new aBook(null);
        private aItem aItemDatabaseArticles;
        private aItem aItemDatabaseComponents;
        private aItem aItemDatabaseDescriptions;

        /// <summary>
        /// Folder of the open database, opened by Folder_Click.
        /// </summary>
        public string Folder;

        public ArticleDatabase()
        {
            InitializeComponent();
            Tree.ItemsSource = aItemDefault.Children;
        }

        private void Load_Articles()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            aItemDatabaseArticles = new aDatabaseArticles();
            aItemDefault.Children.Add(aItemDatabaseArticles);
            Load_Articles(SqlService.SqlArticleDatabaseReadArticles(Database));
            Load_Links();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Returns the ids written between _start and _end, e.g. "[a][b]{c}" with "[" and "]"
        /// gives a and b. Null or empty text gives none.
        /// </summary>
        public List<string> ExtractFromString(string _text, string _start, string _end)
        {
            List<string> results = new List<string>();
            if (string.IsNullOrEmpty(_text))
            {
                return results;
            }
            int index = _text.IndexOf(_start);
            while (index >= 0)
            {
                int close = _text.IndexOf(_end, index + _start.Length);
                if (close < 0)
                {
                    break;
                }
                results.Add(_text.Substring(index + _start.Length, close - index - _start.Length));
                index = _text.IndexOf(_start, close + _end.Length);
            }
            return results;
        }

        /// <summary>
        /// Takes manufacturer (long and short name) and group from the nodes the article stands
        /// under, as Load_Articles places it by them.
        /// </summary>
        private void ArticleSetManufacturerAndGroup(aArticle article)
        {
            for (aItem parent = article.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is aGroup group)
                {
                    article.Reference.ArticleGroup = group.Name;
                }
                if (parent is aManufacturer manufacturer)
                {
                    article.Reference.ArticleManufacturerL = manufacturer.Name;
                    article.Reference.ArticleManufacturerS = manufacturer.ShortName;
                    return;
                }
            }
        }

        /// <summary>
        /// Sets ComponentTemplate from the template folders the component stands in, joined by
        /// "~" from the top (Load_Components splits it the same way).
        /// </summary>
        private void ComponentSetType(aComponent component)
        {
            List<string> parts = new List<string>();
            for (aItem parent = component.Parent; parent is aComponentTemplate; parent = parent.Parent)
            {
                parts.Insert(0, parent.Name);
            }
            component.Reference.ComponentTemplate = string.Join("~", parts);
        }

        /// <summary>
        /// Sets SystemName from the books the description stands in, joined by "~" from the top
        /// (Load_Descriptions splits it the same way).
        /// </summary>
        private void DescriptionSetBook(aDescription description)
        {
            List<string> parts = new List<string>();
            for (aItem parent = description.Parent; parent is aBook; parent = parent.Parent)
            {
                parts.Insert(0, parent.Name);
            }
            description.Reference.SystemName = string.Join("~", parts);
        }

        /// <summary>
        /// Writes the articles with their wires, datapoints, interfaces, ports, additional
        /// articles and overrides to the sheets and columns Import_Article_Click reads (row 1 the
        /// column names, data from row 2; on the child sheets column A is the article's uid).
        /// </summary>
        private void Export_Article_Executed(List<RefArticle> articles)
        {
            void WriteCell(Worksheet sheet, string column, int rowIndex, object value)
            {
                sheet.Range[column + rowIndex.ToString()].RichText.Text = value?.ToString() ?? "";
            }

            try
            {
                var saveDialog = new System.Windows.Forms.SaveFileDialog { Filter = "Microsoft Excel-Worksheet (.xlsx)|*.xlsx", Title = "Export", FilterIndex = 1, DefaultExt = ".xlsx", FileName = "Articles", RestoreDirectory = true };
                if (saveDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
                Mouse.OverrideCursor = Cursors.Wait;

                Workbook workbook = new Workbook();
                Worksheet sheet;
                int row;

                #region Articles
                sheet = workbook.Worksheets["Articles"] ?? workbook.Worksheets.Add("Articles");
                row = 2;
                sheet.Range["A1"].RichText.Text = "ArticleUid";
                sheet.Range["B1"].RichText.Text = "ComponentUid";
                sheet.Range["C1"].RichText.Text = "ArticleLid";
                sheet.Range["D1"].RichText.Text = "ArticleMacro";
                sheet.Range["E1"].RichText.Text = "ArticleType";
                sheet.Range["F1"].RichText.Text = "ArticleName";
                sheet.Range["G1"].RichText.Text = "ArticleDescription";
                sheet.Range["H1"].RichText.Text = "ArticleManufacturerL";
                sheet.Range["I1"].RichText.Text = "ArticleManufacturerS";
                sheet.Range["J1"].RichText.Text = "ArticleSupplier";
                sheet.Range["K1"].RichText.Text = "ArticleGroup";
                sheet.Range["L1"].RichText.Text = "ArticleOnSite";
                sheet.Range["M1"].RichText.Text = "ArticleEan";
                sheet.Range["N1"].RichText.Text = "ArticleOrder";
                sheet.Range["O1"].RichText.Text = "ArticleQuantity";
                sheet.Range["P1"].RichText.Text = "ArticleUnit";
                sheet.Range["Q1"].RichText.Text = "ArticleTenderGroup";
                sheet.Range["R1"].RichText.Text = "ArticleTenderType";
                sheet.Range["S1"].RichText.Text = "ArticleTenderShort";
                sheet.Range["T1"].RichText.Text = "ArticleTenderLong";
                sheet.Range["U1"].RichText.Text = "ArticleEditor";
                sheet.Range["V1"].RichText.Text = "ArticleEditorDate";
                sheet.Range["W1"].RichText.Text = "ArticleCreator";
                sheet.Range["X1"].RichText.Text = "ArticleCreatorDate";
                sheet.Range["Y1"].RichText.Text = "ArticleMark";
                sheet.Range["Z1"].RichText.Text = "ArticleFileFunction1";
                sheet.Range["AA1"].RichText.Text = "ArticleFilePath1";
                sheet.Range["AB1"].RichText.Text = "ArticleFileFunction2";
                sheet.Range["AC1"].RichText.Text = "ArticleFilePath2";
                sheet.Range["AD1"].RichText.Text = "ArticleFileFunction3";
                sheet.Range["AE1"].RichText.Text = "ArticleFilePath3";
                sheet.Range["AF1"].RichText.Text = "ArticleFileFunction4";
                sheet.Range["AG1"].RichText.Text = "ArticleFilePath4";
                sheet.Range["AH1"].RichText.Text = "ArticleFX1";
                sheet.Range["AI1"].RichText.Text = "ArticleFX2";
                sheet.Range["AJ1"].RichText.Text = "ArticleFX3";
                sheet.Range["AK1"].RichText.Text = "ArticleFX4";
                sheet.Range["AL1"].RichText.Text = "ArticleFX5";
                sheet.Range["AM1"].RichText.Text = "ArticleFX6";
                sheet.Range["AN1"].RichText.Text = "ArticleFX7";
                sheet.Range["AO1"].RichText.Text = "ArticleFX8";
                sheet.Range["AP1"].RichText.Text = "ArticleFX9";
                sheet.Range["AQ1"].RichText.Text = "ArticleFX10";
                sheet.Range["AR1"].RichText.Text = "ArticleFX11";
                sheet.Range["AS1"].RichText.Text = "ArticleFX12";
                sheet.Range["AT1"].RichText.Text = "ArticleFX13";
                sheet.Range["AU1"].RichText.Text = "ArticleFX14";
                sheet.Range["AV1"].RichText.Text = "ArticleFX15";
                sheet.Range["AW1"].RichText.Text = "ArticleComment";
                sheet.Range["AX1"].RichText.Text = "ArticleNote";
                foreach (RefArticle item in articles)
                {
                    WriteCell(sheet, "A", row, item.ArticleUid);
                    WriteCell(sheet, "B", row, "");
                    WriteCell(sheet, "C", row, item.ArticleLid);
                    WriteCell(sheet, "D", row, item.ArticleMacro);
                    WriteCell(sheet, "E", row, item.ArticleType);
                    WriteCell(sheet, "F", row, item.ArticleName);
                    WriteCell(sheet, "G", row, item.ArticleDescription);
                    WriteCell(sheet, "H", row, item.ArticleManufacturerL);
                    WriteCell(sheet, "I", row, item.ArticleManufacturerS);
                    WriteCell(sheet, "J", row, item.ArticleSupplier);
                    WriteCell(sheet, "K", row, item.ArticleGroup);
                    WriteCell(sheet, "L", row, item.ArticleOnSite ? "1" : "");
                    WriteCell(sheet, "M", row, item.ArticleEan);
                    WriteCell(sheet, "N", row, item.ArticleOrder);
                    WriteCell(sheet, "O", row, item.ArticleQuantity);
                    WriteCell(sheet, "P", row, item.ArticleUnit);
                    WriteCell(sheet, "Q", row, item.ArticleTenderGroup);
                    WriteCell(sheet, "R", row, item.ArticleTenderType);
                    WriteCell(sheet, "S", row, item.ArticleTenderShort);
                    WriteCell(sheet, "T", row, item.ArticleTenderLong);
                    WriteCell(sheet, "U", row, item.ArticleEditor);
                    WriteCell(sheet, "V", row, item.ArticleEditorDate);
                    WriteCell(sheet, "W", row, item.ArticleCreator);
                    WriteCell(sheet, "X", row, item.ArticleCreatorDate);
                    WriteCell(sheet, "Y", row, item.ArticleMark);
                    WriteCell(sheet, "Z", row, item.ArticleFileFunction1);
                    WriteCell(sheet, "AA", row, item.ArticleFilePath1);
                    WriteCell(sheet, "AB", row, item.ArticleFileFunction2);
                    WriteCell(sheet, "AC", row, item.ArticleFilePath2);
                    WriteCell(sheet, "AD", row, item.ArticleFileFunction3);
                    WriteCell(sheet, "AE", row, item.ArticleFilePath3);
                    WriteCell(sheet, "AF", row, item.ArticleFileFunction4);
                    WriteCell(sheet, "AG", row, item.ArticleFilePath4);
                    WriteCell(sheet, "AH", row, item.ArticleFX1);
                    WriteCell(sheet, "AI", row, item.ArticleFX2);
                    WriteCell(sheet, "AJ", row, item.ArticleFX3);
                    WriteCell(sheet, "AK", row, item.ArticleFX4);
                    WriteCell(sheet, "AL", row, item.ArticleFX5);
                    WriteCell(sheet, "AM", row, item.ArticleFX6);
                    WriteCell(sheet, "AN", row, item.ArticleFX7);
                    WriteCell(sheet, "AO", row, item.ArticleFX8);
                    WriteCell(sheet, "AP", row, item.ArticleFX9);
                    WriteCell(sheet, "AQ", row, item.ArticleFX10);
                    WriteCell(sheet, "AR", row, item.ArticleFX11);
                    WriteCell(sheet, "AS", row, item.ArticleFX12);
                    WriteCell(sheet, "AT", row, item.ArticleFX13);
                    WriteCell(sheet, "AU", row, item.ArticleFX14);
                    WriteCell(sheet, "AV", row, item.ArticleFX15);
                    WriteCell(sheet, "AW", row, item.ArticleComment);
                    WriteCell(sheet, "AX", row, item.ArticleNote);
                    row++;
                }
                #endregion

                #region Wires
                sheet = workbook.Worksheets["Wires"] ?? workbook.Worksheets.Add("Wires");
                row = 2;
                sheet.Range["A1"].RichText.Text = "ArticleUid";
                sheet.Range["B1"].RichText.Text = "WireUid";
                sheet.Range["C1"].RichText.Text = "WireKey";
                sheet.Range["D1"].RichText.Text = "WireCounter";
                sheet.Range["E1"].RichText.Text = "WireFunction";
                sheet.Range["F1"].RichText.Text = "WireTrade";
                sheet.Range["G1"].RichText.Text = "WireType";
                sheet.Range["H1"].RichText.Text = "WireGauge";
                sheet.Range["I1"].RichText.Text = "WireStart";
                sheet.Range["J1"].RichText.Text = "WireConsumer";
                sheet.Range["K1"].RichText.Text = "WireVoltage";
                sheet.Range["L1"].RichText.Text = "WireCurrent";
                sheet.Range["M1"].RichText.Text = "WirePower";
                sheet.Range["N1"].RichText.Text = "WireDistance";
                sheet.Range["O1"].RichText.Text = "WireCore";
                sheet.Range["P1"].RichText.Text = "WireNote";
                sheet.Range["Q1"].RichText.Text = "WireComment";
                sheet.Range["R1"].RichText.Text = "WireMark";
                foreach (var item in articles.SelectMany(article => article.ArticleWires))
                {
                    WriteCell(sheet, "A", row, item.ComponentUid);
                    WriteCell(sheet, "B", row, item.WireUid);
                    WriteCell(sheet, "C", row, item.WireKey);
                    WriteCell(sheet, "D", row, item.WireCounter);
                    WriteCell(sheet, "E", row, item.WireFunction);
                    WriteCell(sheet, "F", row, item.WireTrade);
                    WriteCell(sheet, "G", row, item.WireType);
                    WriteCell(sheet, "H", row, item.WireGauge);
                    WriteCell(sheet, "I", row, item.WireStart);
                    WriteCell(sheet, "J", row, item.WireConsumer ? "1" : "");
                    WriteCell(sheet, "K", row, item.WireVoltage);
                    WriteCell(sheet, "L", row, item.WireCurrent);
                    WriteCell(sheet, "M", row, item.WirePower);
                    WriteCell(sheet, "N", row, item.WireDistance);
                    WriteCell(sheet, "O", row, item.WireCore);
                    WriteCell(sheet, "P", row, item.WireNote);
                    WriteCell(sheet, "Q", row, item.WireComment);
                    WriteCell(sheet, "R", row, item.WireMark);
                    row++;
                }
                #endregion

                #region Datapoints
                sheet = workbook.Worksheets["Datapoints"] ?? workbook.Worksheets.Add("Datapoints");
                row = 2;
                sheet.Range["A1"].RichText.Text = "ArticleUid";
                sheet.Range["B1"].RichText.Text = "DatapointUid";
                sheet.Range["C1"].RichText.Text = "DatapointKey";
                sheet.Range["D1"].RichText.Text = "DatapointCounter";
                sheet.Range["E1"].RichText.Text = "DatapointUnique";
                sheet.Range["F1"].RichText.Text = "DatapointType";
                sheet.Range["G1"].RichText.Text = "DatapointProtocol";
                sheet.Range["H1"].RichText.Text = "DatapointSignal";
                sheet.Range["I1"].RichText.Text = "DatapointScale";
                sheet.Range["J1"].RichText.Text = "DatapointUnit";
                sheet.Range["K1"].RichText.Text = "DatapointLvb";
                sheet.Range["L1"].RichText.Text = "DatapointExtra";
                sheet.Range["M1"].RichText.Text = "DatapointFunction";
                sheet.Range["N1"].RichText.Text = "DatapointFunctionS";
                sheet.Range["O1"].RichText.Text = "DatapointFunctionL";
                sheet.Range["P1"].RichText.Text = "DatapointMacro";
                sheet.Range["R1"].RichText.Text = "DatapointVdi";
                sheet.Range["S1"].RichText.Text = "DatapointVdiComment";
                sheet.Range["T1"].RichText.Text = "DatapointFx1";
                sheet.Range["U1"].RichText.Text = "DatapointFx2";
                sheet.Range["V1"].RichText.Text = "DatapointFx3";
                sheet.Range["W1"].RichText.Text = "DatapointFx4";
                sheet.Range["X1"].RichText.Text = "DatapointFx5";
                sheet.Range["Y1"].RichText.Text = "DatapointNote";
                sheet.Range["Z1"].RichText.Text = "DatapointComment";
                sheet.Range["AA1"].RichText.Text = "DatapointOption";
                sheet.Range["AB1"].RichText.Text = "DatapointHidden";
                sheet.Range["AC1"].RichText.Text = "DatapointMark";
                foreach (var item in articles.SelectMany(article => article.ArticleDatapoints))
                {
                    WriteCell(sheet, "A", row, item.ComponentUid);
                    WriteCell(sheet, "B", row, item.DatapointUid);
                    WriteCell(sheet, "C", row, item.DatapointKey);
                    WriteCell(sheet, "D", row, item.DatapointCounter);
                    WriteCell(sheet, "E", row, item.DatapointUnique);
                    WriteCell(sheet, "F", row, item.DatapointType);
                    WriteCell(sheet, "G", row, item.DatapointProtocol);
                    WriteCell(sheet, "H", row, item.DatapointSignal);
                    WriteCell(sheet, "I", row, item.DatapointScale);
                    WriteCell(sheet, "J", row, item.DatapointUnit);
                    WriteCell(sheet, "K", row, item.DatapointLvb);
                    WriteCell(sheet, "L", row, item.DatapointExtra);
                    WriteCell(sheet, "M", row, item.DatapointFunction);
                    WriteCell(sheet, "N", row, item.DatapointFunctionS);
                    WriteCell(sheet, "O", row, item.DatapointFunctionL);
                    WriteCell(sheet, "P", row, item.DatapointMacro);
                    WriteCell(sheet, "R", row, item.DatapointVdi);
                    WriteCell(sheet, "S", row, item.DatapointVdiComment);
                    WriteCell(sheet, "T", row, item.DatapointFx1);
                    WriteCell(sheet, "U", row, item.DatapointFx2);
                    WriteCell(sheet, "V", row, item.DatapointFx3);
                    WriteCell(sheet, "W", row, item.DatapointFx4);
                    WriteCell(sheet, "X", row, item.DatapointFx5);
                    WriteCell(sheet, "Y", row, item.DatapointNote);
                    WriteCell(sheet, "Z", row, item.DatapointComment);
                    WriteCell(sheet, "AA", row, item.DatapointOption);
                    WriteCell(sheet, "AB", row, item.DatapointHidden ? "1" : "");
                    WriteCell(sheet, "AC", row, item.DatapointMark);
                    row++;
                }
                #endregion

                #region Interfaces
                sheet = workbook.Worksheets["Interfaces"] ?? workbook.Worksheets.Add("Interfaces");
                row = 2;
                sheet.Range["A1"].RichText.Text = "ArticleUid";
                sheet.Range["B1"].RichText.Text = "InterfaceUid";
                sheet.Range["C1"].RichText.Text = "InterfaceKey";
                sheet.Range["D1"].RichText.Text = "InterfaceCounter";
                sheet.Range["E1"].RichText.Text = "InterfaceType";
                sheet.Range["F1"].RichText.Text = "InterfaceProtocol";
                sheet.Range["G1"].RichText.Text = "InterfaceAlias";
                sheet.Range["H1"].RichText.Text = "InterfaceIp";
                sheet.Range["I1"].RichText.Text = "InterfaceMac";
                sheet.Range["J1"].RichText.Text = "InterfaceGw";
                sheet.Range["K1"].RichText.Text = "InterfaceSub";
                sheet.Range["L1"].RichText.Text = "InterfaceDns1";
                sheet.Range["M1"].RichText.Text = "InterfaceDns2";
                sheet.Range["N1"].RichText.Text = "InterfaceGroup";
                sheet.Range["O1"].RichText.Text = "InterfacePort";
                sheet.Range["P1"].RichText.Text = "InterfaceOption";
                sheet.Range["Q1"].RichText.Text = "InterfaceLogin";
                sheet.Range["R1"].RichText.Text = "InterfaceNote";
                sheet.Range["S1"].RichText.Text = "InterfaceComment";
                sheet.Range["T1"].RichText.Text = "InterfaceMark";
                foreach (var item in articles.SelectMany(article => article.ArticleInterfaces))
                {
                    WriteCell(sheet, "A", row, item.ComponentUid);
                    WriteCell(sheet, "B", row, item.InterfaceUid);
                    WriteCell(sheet, "C", row, item.InterfaceKey);
                    WriteCell(sheet, "D", row, item.InterfaceCounter);
                    WriteCell(sheet, "E", row, item.InterfaceType);
                    WriteCell(sheet, "F", row, item.InterfaceProtocol);
                    WriteCell(sheet, "G", row, item.InterfaceAlias);
                    WriteCell(sheet, "H", row, item.InterfaceIp);
                    WriteCell(sheet, "I", row, item.InterfaceMac);
                    WriteCell(sheet, "J", row, item.InterfaceGw);
                    WriteCell(sheet, "K", row, item.InterfaceSub);
                    WriteCell(sheet, "L", row, item.InterfaceDns1);
                    WriteCell(sheet, "M", row, item.InterfaceDns2);
                    WriteCell(sheet, "N", row, item.InterfaceGroup);
                    WriteCell(sheet, "O", row, item.InterfacePort);
                    WriteCell(sheet, "P", row, item.InterfaceOption);
                    WriteCell(sheet, "Q", row, item.InterfaceLogin);
                    WriteCell(sheet, "R", row, item.InterfaceNote);
                    WriteCell(sheet, "S", row, item.InterfaceComment);
                    WriteCell(sheet, "T", row, item.InterfaceMark);
                    row++;
                }
                #endregion

                #region Ports
                sheet = workbook.Worksheets["Ports"] ?? workbook.Worksheets.Add("Ports");
                row = 2;
                sheet.Range["A1"].RichText.Text = "ArticleUid";
                sheet.Range["B1"].RichText.Text = "PortUid";
                sheet.Range["C1"].RichText.Text = "PortUids";
                sheet.Range["D1"].RichText.Text = "PortName";
                sheet.Range["E1"].RichText.Text = "PortDescription";
                sheet.Range["F1"].RichText.Text = "PortFilter";
                sheet.Range["G1"].RichText.Text = "PortProtocol";
                sheet.Range["H1"].RichText.Text = "PortMaxDevices";
                sheet.Range["I1"].RichText.Text = "PortMaxPoints";
                sheet.Range["J1"].RichText.Text = "PortMaxPower";
                sheet.Range["K1"].RichText.Text = "PortBi";
                sheet.Range["L1"].RichText.Text = "PortBo";
                sheet.Range["M1"].RichText.Text = "PortAi";
                sheet.Range["N1"].RichText.Text = "PortAo";
                sheet.Range["O1"].RichText.Text = "PortBus";
                sheet.Range["P1"].RichText.Text = "PortOption";
                foreach (var item in articles.SelectMany(article => article.ArticlePorts))
                {
                    WriteCell(sheet, "A", row, item.ComponentUid);
                    WriteCell(sheet, "B", row, item.PortUid);
                    WriteCell(sheet, "C", row, item.PortUids);
                    WriteCell(sheet, "D", row, item.PortName);
                    WriteCell(sheet, "E", row, item.PortDescription);
                    WriteCell(sheet, "F", row, item.PortFilter);
                    WriteCell(sheet, "G", row, item.PortProtocol);
                    WriteCell(sheet, "H", row, item.PortMaxDevices);
                    WriteCell(sheet, "I", row, item.PortMaxPoints);
                    WriteCell(sheet, "J", row, item.PortMaxPower);
                    WriteCell(sheet, "K", row, item.PortBi ? "1" : "");
                    WriteCell(sheet, "L", row, item.PortBo ? "1" : "");
                    WriteCell(sheet, "M", row, item.PortAi ? "1" : "");
                    WriteCell(sheet, "N", row, item.PortAo ? "1" : "");
                    WriteCell(sheet, "O", row, item.PortBus ? "1" : "");
                    WriteCell(sheet, "P", row, item.PortOption);
                    row++;
                }
                #endregion

                #region Additionals
                sheet = workbook.Worksheets["Additionals"] ?? workbook.Worksheets.Add("Additionals");
                row = 2;
                sheet.Range["A1"].RichText.Text = "ArticleUid";
                sheet.Range["B1"].RichText.Text = "ArticleUid";
                sheet.Range["C1"].RichText.Text = "ArticleLid";
                sheet.Range["D1"].RichText.Text = "ArticleMacro";
                sheet.Range["E1"].RichText.Text = "ArticleType";
                sheet.Range["F1"].RichText.Text = "ArticleName";
                sheet.Range["G1"].RichText.Text = "ArticleDescription";
                sheet.Range["H1"].RichText.Text = "ArticleManufacturerL";
                sheet.Range["I1"].RichText.Text = "ArticleManufacturerS";
                sheet.Range["J1"].RichText.Text = "ArticleSupplier";
                sheet.Range["K1"].RichText.Text = "ArticleGroup";
                sheet.Range["L1"].RichText.Text = "ArticleOnSite";
                sheet.Range["M1"].RichText.Text = "ArticleEan";
                sheet.Range["N1"].RichText.Text = "ArticleOrder";
                sheet.Range["O1"].RichText.Text = "ArticleQuantity";
                sheet.Range["P1"].RichText.Text = "ArticleUnit";
                sheet.Range["Q1"].RichText.Text = "ArticleTenderGroup";
                sheet.Range["R1"].RichText.Text = "ArticleTenderType";
                sheet.Range["S1"].RichText.Text = "ArticleTenderShort";
                sheet.Range["T1"].RichText.Text = "ArticleTenderLong";
                sheet.Range["U1"].RichText.Text = "ArticleEditor";
                sheet.Range["V1"].RichText.Text = "ArticleEditorDate";
                sheet.Range["W1"].RichText.Text = "ArticleCreator";
                sheet.Range["X1"].RichText.Text = "ArticleCreatorDate";
                sheet.Range["Y1"].RichText.Text = "ArticleMark";
                sheet.Range["Z1"].RichText.Text = "ArticleFileFunction1";
                sheet.Range["AA1"].RichText.Text = "ArticleFilePath1";
                sheet.Range["AB1"].RichText.Text = "ArticleFileFunction2";
                sheet.Range["AC1"].RichText.Text = "ArticleFilePath2";
                sheet.Range["AD1"].RichText.Text = "ArticleFileFunction3";
                sheet.Range["AE1"].RichText.Text = "ArticleFilePath3";
                sheet.Range["AF1"].RichText.Text = "ArticleFileFunction4";
                sheet.Range["AG1"].RichText.Text = "ArticleFilePath4";
                sheet.Range["AH1"].RichText.Text = "ArticleFX1";
                sheet.Range["AI1"].RichText.Text = "ArticleFX2";
                sheet.Range["AJ1"].RichText.Text = "ArticleFX3";
                sheet.Range["AK1"].RichText.Text = "ArticleFX4";
                sheet.Range["AL1"].RichText.Text = "ArticleFX5";
                sheet.Range["AM1"].RichText.Text = "ArticleFX6";
                sheet.Range["AN1"].RichText.Text = "ArticleFX7";
                sheet.Range["AO1"].RichText.Text = "ArticleFX8";
                sheet.Range["AP1"].RichText.Text = "ArticleFX9";
                sheet.Range["AQ1"].RichText.Text = "ArticleFX10";
                sheet.Range["AR1"].RichText.Text = "ArticleFX11";
                sheet.Range["AS1"].RichText.Text = "ArticleFX12";
                sheet.Range["AT1"].RichText.Text = "ArticleFX13";
                sheet.Range["AU1"].RichText.Text = "ArticleFX14";
                sheet.Range["AV1"].RichText.Text = "ArticleFX15";
                sheet.Range["AW1"].RichText.Text = "ArticleComment";
                sheet.Range["AX1"].RichText.Text = "ArticleNote";
                foreach (var item in articles.SelectMany(article => article.ArticleAdditionalArticles))
                {
                    WriteCell(sheet, "A", row, item.ComponentUid);
                    WriteCell(sheet, "B", row, item.ArticleUid);
                    WriteCell(sheet, "C", row, item.ArticleLid);
                    WriteCell(sheet, "D", row, item.ArticleMacro);
                    WriteCell(sheet, "E", row, item.ArticleType);
                    WriteCell(sheet, "F", row, item.ArticleName);
                    WriteCell(sheet, "G", row, item.ArticleDescription);
                    WriteCell(sheet, "H", row, item.ArticleManufacturerL);
                    WriteCell(sheet, "I", row, item.ArticleManufacturerS);
                    WriteCell(sheet, "J", row, item.ArticleSupplier);
                    WriteCell(sheet, "K", row, item.ArticleGroup);
                    WriteCell(sheet, "L", row, item.ArticleOnSite ? "1" : "");
                    WriteCell(sheet, "M", row, item.ArticleEan);
                    WriteCell(sheet, "N", row, item.ArticleOrder);
                    WriteCell(sheet, "O", row, item.ArticleQuantity);
                    WriteCell(sheet, "P", row, item.ArticleUnit);
                    WriteCell(sheet, "Q", row, item.ArticleTenderGroup);
                    WriteCell(sheet, "R", row, item.ArticleTenderType);
                    WriteCell(sheet, "S", row, item.ArticleTenderShort);
                    WriteCell(sheet, "T", row, item.ArticleTenderLong);
                    WriteCell(sheet, "U", row, item.ArticleEditor);
                    WriteCell(sheet, "V", row, item.ArticleEditorDate);
                    WriteCell(sheet, "W", row, item.ArticleCreator);
                    WriteCell(sheet, "X", row, item.ArticleCreatorDate);
                    WriteCell(sheet, "Y", row, item.ArticleMark);
                    WriteCell(sheet, "Z", row, item.ArticleFileFunction1);
                    WriteCell(sheet, "AA", row, item.ArticleFilePath1);
                    WriteCell(sheet, "AB", row, item.ArticleFileFunction2);
                    WriteCell(sheet, "AC", row, item.ArticleFilePath2);
                    WriteCell(sheet, "AD", row, item.ArticleFileFunction3);
                    WriteCell(sheet, "AE", row, item.ArticleFilePath3);
                    WriteCell(sheet, "AF", row, item.ArticleFileFunction4);
                    WriteCell(sheet, "AG", row, item.ArticleFilePath4);
                    WriteCell(sheet, "AH", row, item.ArticleFX1);
                    WriteCell(sheet, "AI", row, item.ArticleFX2);
                    WriteCell(sheet, "AJ", row, item.ArticleFX3);
                    WriteCell(sheet, "AK", row, item.ArticleFX4);
                    WriteCell(sheet, "AL", row, item.ArticleFX5);
                    WriteCell(sheet, "AM", row, item.ArticleFX6);
                    WriteCell(sheet, "AN", row, item.ArticleFX7);
                    WriteCell(sheet, "AO", row, item.ArticleFX8);
                    WriteCell(sheet, "AP", row, item.ArticleFX9);
                    WriteCell(sheet, "AQ", row, item.ArticleFX10);
                    WriteCell(sheet, "AR", row, item.ArticleFX11);
                    WriteCell(sheet, "AS", row, item.ArticleFX12);
                    WriteCell(sheet, "AT", row, item.ArticleFX13);
                    WriteCell(sheet, "AU", row, item.ArticleFX14);
                    WriteCell(sheet, "AV", row, item.ArticleFX15);
                    WriteCell(sheet, "AW", row, item.ArticleComment);
                    WriteCell(sheet, "AX", row, item.ArticleNote);
                    row++;
                }
                #endregion

                #region Overrides
                sheet = workbook.Worksheets["Overrides"] ?? workbook.Worksheets.Add("Overrides");
                row = 2;
                sheet.Range["A1"].RichText.Text = "ArticleUid";
                sheet.Range["B1"].RichText.Text = "OverrideUid";
                sheet.Range["C1"].RichText.Text = "OverrideTarget01";
                sheet.Range["D1"].RichText.Text = "OverrideValue01";
                sheet.Range["E1"].RichText.Text = "OverrideTarget02";
                sheet.Range["F1"].RichText.Text = "OverrideValue02";
                sheet.Range["G1"].RichText.Text = "OverrideTarget03";
                sheet.Range["H1"].RichText.Text = "OverrideValue03";
                sheet.Range["I1"].RichText.Text = "OverrideTarget04";
                sheet.Range["J1"].RichText.Text = "OverrideValue04";
                sheet.Range["K1"].RichText.Text = "OverrideTarget05";
                sheet.Range["L1"].RichText.Text = "OverrideValue05";
                sheet.Range["M1"].RichText.Text = "OverrideTarget06";
                sheet.Range["N1"].RichText.Text = "OverrideValue06";
                sheet.Range["O1"].RichText.Text = "OverrideTarget07";
                sheet.Range["P1"].RichText.Text = "OverrideValue07";
                sheet.Range["Q1"].RichText.Text = "OverrideTarget08";
                sheet.Range["R1"].RichText.Text = "OverrideValue08";
                sheet.Range["S1"].RichText.Text = "OverrideTarget09";
                sheet.Range["T1"].RichText.Text = "OverrideValue09";
                sheet.Range["U1"].RichText.Text = "OverrideTarget10";
                sheet.Range["V1"].RichText.Text = "OverrideValue10";
                sheet.Range["W1"].RichText.Text = "OverrideTarget11";
                sheet.Range["X1"].RichText.Text = "OverrideValue11";
                sheet.Range["Y1"].RichText.Text = "OverrideTarget12";
                sheet.Range["Z1"].RichText.Text = "OverrideValue12";
                sheet.Range["AA1"].RichText.Text = "OverrideTarget13";
                sheet.Range["AB1"].RichText.Text = "OverrideValue13";
                sheet.Range["AC1"].RichText.Text = "OverrideTarget14";
                sheet.Range["AD1"].RichText.Text = "OverrideValue14";
                sheet.Range["AE1"].RichText.Text = "OverrideTarget15";
                sheet.Range["AF1"].RichText.Text = "OverrideValue15";
                sheet.Range["AG1"].RichText.Text = "OverrideTarget16";
                sheet.Range["AH1"].RichText.Text = "OverrideValue16";
                sheet.Range["AI1"].RichText.Text = "OverrideTarget17";
                sheet.Range["AJ1"].RichText.Text = "OverrideValue17";
                sheet.Range["AK1"].RichText.Text = "OverrideTarget18";
                sheet.Range["AL1"].RichText.Text = "OverrideValue18";
                sheet.Range["AM1"].RichText.Text = "OverrideTarget19";
                sheet.Range["AN1"].RichText.Text = "OverrideValue19";
                sheet.Range["AO1"].RichText.Text = "OverrideTarget20";
                sheet.Range["AP1"].RichText.Text = "OverrideValue20";
                foreach (var item in articles.SelectMany(article => article.ArticleOverrides))
                {
                    WriteCell(sheet, "A", row, item.ComponentUid);
                    WriteCell(sheet, "B", row, item.OverrideUid);
                    WriteCell(sheet, "C", row, item.OverrideTarget01);
                    WriteCell(sheet, "D", row, item.OverrideValue01);
                    WriteCell(sheet, "E", row, item.OverrideTarget02);
                    WriteCell(sheet, "F", row, item.OverrideValue02);
                    WriteCell(sheet, "G", row, item.OverrideTarget03);
                    WriteCell(sheet, "H", row, item.OverrideValue03);
                    WriteCell(sheet, "I", row, item.OverrideTarget04);
                    WriteCell(sheet, "J", row, item.OverrideValue04);
                    WriteCell(sheet, "K", row, item.OverrideTarget05);
                    WriteCell(sheet, "L", row, item.OverrideValue05);
                    WriteCell(sheet, "M", row, item.OverrideTarget06);
                    WriteCell(sheet, "N", row, item.OverrideValue06);
                    WriteCell(sheet, "O", row, item.OverrideTarget07);
                    WriteCell(sheet, "P", row, item.OverrideValue07);
                    WriteCell(sheet, "Q", row, item.OverrideTarget08);
                    WriteCell(sheet, "R", row, item.OverrideValue08);
                    WriteCell(sheet, "S", row, item.OverrideTarget09);
                    WriteCell(sheet, "T", row, item.OverrideValue09);
                    WriteCell(sheet, "U", row, item.OverrideTarget10);
                    WriteCell(sheet, "V", row, item.OverrideValue10);
                    WriteCell(sheet, "W", row, item.OverrideTarget11);
                    WriteCell(sheet, "X", row, item.OverrideValue11);
                    WriteCell(sheet, "Y", row, item.OverrideTarget12);
                    WriteCell(sheet, "Z", row, item.OverrideValue12);
                    WriteCell(sheet, "AA", row, item.OverrideTarget13);
                    WriteCell(sheet, "AB", row, item.OverrideValue13);
                    WriteCell(sheet, "AC", row, item.OverrideTarget14);
                    WriteCell(sheet, "AD", row, item.OverrideValue14);
                    WriteCell(sheet, "AE", row, item.OverrideTarget15);
                    WriteCell(sheet, "AF", row, item.OverrideValue15);
                    WriteCell(sheet, "AG", row, item.OverrideTarget16);
                    WriteCell(sheet, "AH", row, item.OverrideValue16);
                    WriteCell(sheet, "AI", row, item.OverrideTarget17);
                    WriteCell(sheet, "AJ", row, item.OverrideValue17);
                    WriteCell(sheet, "AK", row, item.OverrideTarget18);
                    WriteCell(sheet, "AL", row, item.OverrideValue18);
                    WriteCell(sheet, "AM", row, item.OverrideTarget19);
                    WriteCell(sheet, "AN", row, item.OverrideValue19);
                    WriteCell(sheet, "AO", row, item.OverrideTarget20);
                    WriteCell(sheet, "AP", row, item.OverrideValue20);
                    row++;
                }
                #endregion
                workbook.SaveToFile(saveDialog.FileName);
                Mouse.OverrideCursor = null;

                var rlt = CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Question"), LanguageConverter.ConvertInCode("Message.QuestionOpenFile"), MessageBoxButton.YesNo, MessageBoxStyle.Question);
                if (rlt == MessageBoxResult.Yes)
                {
                    try
                    {
                        Process.Start(new ProcessStartInfo(saveDialog.FileName) { UseShellExecute = true });
                    }
                    catch (Win32Exception) { }
                }
            }
            catch (Exception exp)
            {
                Mouse.OverrideCursor = null;
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), exp.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
            }
            Mouse.OverrideCursor = null;
        }

        // No own drop rules: the tree hands drops on to the default handler.
        void IDropTarget.DragOver(IDropInfo dropInfo) => BELDANOR.DragDrop.DragDrop.DefaultDropHandler.DragOver(dropInfo);
        void IDropTarget.Drop(IDropInfo dropInfo) => BELDANOR.DragDrop.DragDrop.DefaultDropHandler.Drop(dropInfo);
    }
}
