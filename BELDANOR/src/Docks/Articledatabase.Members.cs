using BELDANOR.Classes;
using BELDANOR.StyleMessageBox;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace BELDANOR.Docks
{
    public partial class Articledatabase
    {
        /// <summary>
        /// Returns the ids written between _start and _end in the order they stand, e.g.
        /// ExtractFromString("[a][b]{c}", "[", "]") gives a and b. Null or empty text gives none.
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
        /// Orders articles by manufacturer, group and name with SpecialComparer, as the article
        /// database page (Article/ArticleDatabase) orders its tree.
        /// </summary>
        public List<Classes.Article> Sort(List<Classes.Article> _articles)
        {
            return _articles
                .OrderBy(x => x.Manufacturer_Long ?? "", new SpecialComparer())
                .ThenBy(x => x.Group ?? "", new SpecialComparer())
                .ThenBy(x => x.Name ?? "", new SpecialComparer())
                .ToList();
        }

        /// <summary>
        /// Fills the Server node from the server database, as LoadLocal fills the Local node.
        /// </summary>
        private void LoadServer()
        {
            try
            {
                TreeNodeServer.Children.Clear();
                List<Classes.Article> alist = new List<Classes.Article>();
                List<string> manu = new List<string>();

                if_sqlite!.Update_Sqllite_Article_2023_12(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3");
                alist = if_sqlite.ReadData_All_Articles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3").ToList();
                alist = Sort(alist);
                foreach (Classes.Article art in alist)
                {
                    if (!manu.Contains(art.Manufacturer_Long))
                    {
                        manu.Add(art.Manufacturer_Long);
                    }
                }
                //Tree
                foreach (string manufacturer in manu)
                {
                    List<string> group = new List<string>();
                    foreach (Classes.Article art in alist.Where(x => x.Manufacturer_Long == manufacturer))
                    {
                        if (!group.Contains(art.Group))
                        {
                            group.Add(art.Group);
                        }
                    }
                    //Hersteller einfügen
                    TreeNodeArticle treeNodeArticle_Manu = new TreeNodeArticle(manufacturer, "", "", Guid.Empty.ToString(), "", "ManufacturerServer", "", manufacturer, "", "DatabaseServer", TreeNodeServer);
                    TreeNodeServer.Children.Add(treeNodeArticle_Manu);

                    foreach (string gr_art in group)
                    {
                        //Gruppe einfügen
                        TreeNodeArticle treeNodeArticle_Gr = new TreeNodeArticle(gr_art, "", "", Guid.Empty.ToString(), "", "GroupServer", gr_art, manufacturer, "", "DatabaseServer", treeNodeArticle_Manu);
                        treeNodeArticle_Manu.Children.Add(treeNodeArticle_Gr);

                        foreach (Classes.Article art in alist.Where(x => x.Manufacturer_Long == manufacturer && x.Group == gr_art))
                        {
                            //Artikel einfügen
                            TreeNodeArticle treeNodeArticle_Art = new TreeNodeArticle(art.Name, art.Description, art.Note, art.ArticleID, art.Mark, "ArticleServer", gr_art, manufacturer, "", "DatabaseServer", treeNodeArticle_Gr);
                            treeNodeArticle_Gr.Children.Add(treeNodeArticle_Art);

                            //Alternative-Einfügen
                            foreach (string _link in ExtractFromString(art.LinkID, "[", "]"))
                            {
                                Classes.Article linked = alist.FirstOrDefault(x => x.ArticleID == _link);
                                if (linked != null)
                                {
                                    treeNodeArticle_Art.Children.Add(new TreeNodeArticle(linked.Name, linked.Description, linked.Note, _link, "", "LinkServer", "", "", "", "DatabaseServer", treeNodeArticle_Art));
                                }
                                else
                                {
                                    treeNodeArticle_Art.Children.Add(new TreeNodeArticle("Error", "", "", _link, "", "LinkServerBroken", "", "", "", "DatabaseServer", treeNodeArticle_Art));
                                }
                            }
                            //Zusatz-Einfügen
                            foreach (string _link in ExtractFromString(art.LinkID, "{", "}"))
                            {
                                Classes.Article linked = alist.FirstOrDefault(x => x.ArticleID == _link);
                                if (linked != null)
                                {
                                    treeNodeArticle_Art.Children.Add(new TreeNodeArticle(linked.Name, linked.Description, linked.Note, _link, "", "LinkAdditionalServer", "", "", "", "DatabaseServer", treeNodeArticle_Art));
                                }
                                else
                                {
                                    treeNodeArticle_Art.Children.Add(new TreeNodeArticle("Error", "", "", _link, "", "LinkAdditionalServerBroken", "", "", "", "DatabaseServer", treeNodeArticle_Art));
                                }
                            }
                        }
                    }
                }
                TreeNodeServer.IsExpanded = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the articles of _source ("DatabaseLocal" or "DatabaseServer"; a null
        /// _manufacturer takes all) with their additional articles, datapoints, wires and
        /// interfaces to the five sheets ImportArticle reads, in its columns: row 2 names the
        /// columns, the data starts at row 3.
        /// </summary>
        public void ExportArticle(string _source, string _manufacturer)
        {
            try
            {
                string database = (_source == "DatabaseServer" ? G_Settings.G.Pfad_ResourcenXServer : G_Settings.G.Pfad_ResourcenXLocal) + "\\Article\\Database.db3";
                List<Classes.Article> la = Sort(if_sqlite.ReadData_All_Articles(database).ToList());
                if (_manufacturer != null)
                {
                    la = la.Where(x => x.Manufacturer_Long == _manufacturer).ToList();
                }
                List<Classes.Article> ladd = new List<Classes.Article>();
                List<Datapoint> ldp = new List<Datapoint>();
                List<Wire> lw = new List<Wire>();
                List<Interface> li = new List<Interface>();
                foreach (Classes.Article article in la)
                {
                    ladd.AddRange(if_sqlite.ReadData_AdditionalArticles(database, article.ArticleID.ToString()).ToList());
                    ldp.AddRange(if_sqlite.ReadData_Datapoints(database, article.ArticleID.ToString()).ToList());
                    lw.AddRange(if_sqlite.ReadData_Wires(database, article.ArticleID.ToString()).ToList());
                    li.AddRange(if_sqlite.ReadData_Interfaces(database, article.ArticleID.ToString()).ToList());
                }

                using (System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog()
                {
                    Title = "Export",
                    FileName = "Articledatabase",
                    InitialDirectory = Environment.ExpandEnvironmentVariables("%USERPROFILE%\\Desktop"),
                    Filter = "Microsoft Excel-Arbeitsblatt (.xlsx)|*.xlsx",
                    FilterIndex = 1,
                    DefaultExt = ".xlsx",
                    RestoreDirectory = true
                })
                {
                    if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        Workbook workbook = new Workbook();

                        Worksheet ws_Articles = workbook.Worksheets["Articles"] ?? workbook.Worksheets.Add("Articles");
                        ws_Articles.Range["A2"].RichText.Text = "ArticleID";
                        ws_Articles.Range["B2"].RichText.Text = "MakroID";
                        ws_Articles.Range["C2"].RichText.Text = "LinkID";
                        ws_Articles.Range["D2"].RichText.Text = "Name";
                        ws_Articles.Range["E2"].RichText.Text = "Description";
                        ws_Articles.Range["F2"].RichText.Text = "Group";
                        ws_Articles.Range["G2"].RichText.Text = "Manufacturer_Long";
                        ws_Articles.Range["H2"].RichText.Text = "Manufacturer_Short";
                        ws_Articles.Range["I2"].RichText.Text = "Supplier";
                        ws_Articles.Range["J2"].RichText.Text = "EAN";
                        ws_Articles.Range["K2"].RichText.Text = "OrderNumber";
                        ws_Articles.Range["L2"].RichText.Text = "Unit";
                        ws_Articles.Range["M2"].RichText.Text = "Quantity";
                        ws_Articles.Range["N2"].RichText.Text = "OnSite";
                        ws_Articles.Range["O2"].RichText.Text = "Tender_Short";
                        ws_Articles.Range["P2"].RichText.Text = "Tender_Long";
                        ws_Articles.Range["Q2"].RichText.Text = "Tender_Group";
                        ws_Articles.Range["R2"].RichText.Text = "Tender_Type";
                        ws_Articles.Range["S2"].RichText.Text = "Creator";
                        ws_Articles.Range["T2"].RichText.Text = "CreatorDate";
                        ws_Articles.Range["U2"].RichText.Text = "Mark";
                        ws_Articles.Range["V2"].RichText.Text = "Note";
                        ws_Articles.Range["W2"].RichText.Text = "Comment";
                        ws_Articles.Range["Y2"].RichText.Text = "File_Function_1";
                        ws_Articles.Range["Z2"].RichText.Text = "File_Path_1";
                        ws_Articles.Range["AA2"].RichText.Text = "File_Function_2";
                        ws_Articles.Range["AB2"].RichText.Text = "File_Path_2";
                        ws_Articles.Range["AC2"].RichText.Text = "File_Function_3";
                        ws_Articles.Range["AD2"].RichText.Text = "File_Path_3";
                        ws_Articles.Range["AE2"].RichText.Text = "File_Function_4";
                        ws_Articles.Range["AF2"].RichText.Text = "File_Path_4";
                        ws_Articles.Range["AH2"].RichText.Text = "FX1";
                        ws_Articles.Range["AI2"].RichText.Text = "FX2";
                        ws_Articles.Range["AJ2"].RichText.Text = "FX3";
                        ws_Articles.Range["AK2"].RichText.Text = "FX4";
                        ws_Articles.Range["AL2"].RichText.Text = "FX5";
                        ws_Articles.Range["AM2"].RichText.Text = "FX6";
                        ws_Articles.Range["AN2"].RichText.Text = "FX7";
                        ws_Articles.Range["AO2"].RichText.Text = "FX8";
                        ws_Articles.Range["AP2"].RichText.Text = "FX9";
                        ws_Articles.Range["AQ2"].RichText.Text = "FX10";
                        ws_Articles.Range["AR2"].RichText.Text = "FX11";
                        ws_Articles.Range["AS2"].RichText.Text = "FX12";
                        ws_Articles.Range["AT2"].RichText.Text = "FX13";
                        ws_Articles.Range["AU2"].RichText.Text = "FX14";
                        ws_Articles.Range["AV2"].RichText.Text = "FX15";
                        for (int i = 0; i < la.Count; i++)
                        {
                            int row = i + 3;
                            ws_Articles.Range["A" + row].RichText.Text = la[i].ArticleID;
                            ws_Articles.Range["B" + row].RichText.Text = la[i].MakroID;
                            ws_Articles.Range["C" + row].RichText.Text = la[i].LinkID;
                            ws_Articles.Range["D" + row].RichText.Text = la[i].Name;
                            ws_Articles.Range["E" + row].RichText.Text = la[i].Description;
                            ws_Articles.Range["F" + row].RichText.Text = la[i].Group;
                            ws_Articles.Range["G" + row].RichText.Text = la[i].Manufacturer_Long;
                            ws_Articles.Range["H" + row].RichText.Text = la[i].Manufacturer_Short;
                            ws_Articles.Range["I" + row].RichText.Text = la[i].Supplier;
                            ws_Articles.Range["J" + row].RichText.Text = la[i].EAN;
                            ws_Articles.Range["K" + row].RichText.Text = la[i].OrderNumber;
                            ws_Articles.Range["L" + row].RichText.Text = la[i].Unit;
                            ws_Articles.Range["M" + row].RichText.Text = la[i].Quantity;
                            ws_Articles.Range["N" + row].RichText.Text = (la[i].OnSite ? "TRUE" : "FALSE");
                            ws_Articles.Range["O" + row].RichText.Text = la[i].Tender_Short;
                            ws_Articles.Range["P" + row].RichText.Text = la[i].Tender_Long;
                            ws_Articles.Range["Q" + row].RichText.Text = la[i].Tender_Group;
                            ws_Articles.Range["R" + row].RichText.Text = la[i].Tender_Type;
                            ws_Articles.Range["S" + row].RichText.Text = la[i].Creator;
                            ws_Articles.Range["T" + row].RichText.Text = la[i].CreatorDate;
                            ws_Articles.Range["U" + row].RichText.Text = la[i].Mark;
                            ws_Articles.Range["V" + row].RichText.Text = la[i].Note;
                            ws_Articles.Range["W" + row].RichText.Text = la[i].Comment;
                            ws_Articles.Range["Y" + row].RichText.Text = la[i].File_Function_1;
                            ws_Articles.Range["Z" + row].RichText.Text = la[i].File_Path_1;
                            ws_Articles.Range["AA" + row].RichText.Text = la[i].File_Function_2;
                            ws_Articles.Range["AB" + row].RichText.Text = la[i].File_Path_2;
                            ws_Articles.Range["AC" + row].RichText.Text = la[i].File_Function_3;
                            ws_Articles.Range["AD" + row].RichText.Text = la[i].File_Path_3;
                            ws_Articles.Range["AE" + row].RichText.Text = la[i].File_Function_4;
                            ws_Articles.Range["AF" + row].RichText.Text = la[i].File_Path_4;
                            ws_Articles.Range["AH" + row].RichText.Text = la[i].FX1;
                            ws_Articles.Range["AI" + row].RichText.Text = la[i].FX2;
                            ws_Articles.Range["AJ" + row].RichText.Text = la[i].FX3;
                            ws_Articles.Range["AK" + row].RichText.Text = la[i].FX4;
                            ws_Articles.Range["AL" + row].RichText.Text = la[i].FX5;
                            ws_Articles.Range["AM" + row].RichText.Text = la[i].FX6;
                            ws_Articles.Range["AN" + row].RichText.Text = la[i].FX7;
                            ws_Articles.Range["AO" + row].RichText.Text = la[i].FX8;
                            ws_Articles.Range["AP" + row].RichText.Text = la[i].FX9;
                            ws_Articles.Range["AQ" + row].RichText.Text = la[i].FX10;
                            ws_Articles.Range["AR" + row].RichText.Text = la[i].FX11;
                            ws_Articles.Range["AS" + row].RichText.Text = la[i].FX12;
                            ws_Articles.Range["AT" + row].RichText.Text = la[i].FX13;
                            ws_Articles.Range["AU" + row].RichText.Text = la[i].FX14;
                            ws_Articles.Range["AV" + row].RichText.Text = la[i].FX15;
                        }

                        Worksheet ws_AdditionalArticles = workbook.Worksheets["AdditionalArticles"] ?? workbook.Worksheets.Add("AdditionalArticles");
                        ws_AdditionalArticles.Range["A2"].RichText.Text = "PageID";
                        ws_AdditionalArticles.Range["B2"].RichText.Text = "ArticleID";
                        ws_AdditionalArticles.Range["C2"].RichText.Text = "MakroID";
                        ws_AdditionalArticles.Range["D2"].RichText.Text = "Name";
                        ws_AdditionalArticles.Range["E2"].RichText.Text = "Description";
                        ws_AdditionalArticles.Range["F2"].RichText.Text = "Group";
                        ws_AdditionalArticles.Range["G2"].RichText.Text = "Manufacturer_Long";
                        ws_AdditionalArticles.Range["H2"].RichText.Text = "Manufacturer_Short";
                        ws_AdditionalArticles.Range["I2"].RichText.Text = "Supplier";
                        ws_AdditionalArticles.Range["J2"].RichText.Text = "EAN";
                        ws_AdditionalArticles.Range["K2"].RichText.Text = "OrderNumber";
                        ws_AdditionalArticles.Range["L2"].RichText.Text = "Unit";
                        ws_AdditionalArticles.Range["M2"].RichText.Text = "Quantity";
                        ws_AdditionalArticles.Range["N2"].RichText.Text = "OnSite";
                        ws_AdditionalArticles.Range["O2"].RichText.Text = "Tender_Short";
                        ws_AdditionalArticles.Range["P2"].RichText.Text = "Tender_Long";
                        ws_AdditionalArticles.Range["Q2"].RichText.Text = "Tender_Group";
                        ws_AdditionalArticles.Range["R2"].RichText.Text = "Tender_Type";
                        ws_AdditionalArticles.Range["S2"].RichText.Text = "Creator";
                        ws_AdditionalArticles.Range["T2"].RichText.Text = "CreatorDate";
                        ws_AdditionalArticles.Range["U2"].RichText.Text = "Mark";
                        ws_AdditionalArticles.Range["V2"].RichText.Text = "Note";
                        ws_AdditionalArticles.Range["W2"].RichText.Text = "Comment";
                        ws_AdditionalArticles.Range["Y2"].RichText.Text = "File_Function_1";
                        ws_AdditionalArticles.Range["Z2"].RichText.Text = "File_Path_1";
                        ws_AdditionalArticles.Range["AA2"].RichText.Text = "File_Function_2";
                        ws_AdditionalArticles.Range["AB2"].RichText.Text = "File_Path_2";
                        ws_AdditionalArticles.Range["AC2"].RichText.Text = "File_Function_3";
                        ws_AdditionalArticles.Range["AD2"].RichText.Text = "File_Path_3";
                        ws_AdditionalArticles.Range["AE2"].RichText.Text = "File_Function_4";
                        ws_AdditionalArticles.Range["AF2"].RichText.Text = "File_Path_4";
                        ws_AdditionalArticles.Range["AH2"].RichText.Text = "FX1";
                        ws_AdditionalArticles.Range["AI2"].RichText.Text = "FX2";
                        ws_AdditionalArticles.Range["AJ2"].RichText.Text = "FX3";
                        ws_AdditionalArticles.Range["AK2"].RichText.Text = "FX4";
                        ws_AdditionalArticles.Range["AL2"].RichText.Text = "FX5";
                        ws_AdditionalArticles.Range["AM2"].RichText.Text = "FX6";
                        ws_AdditionalArticles.Range["AN2"].RichText.Text = "FX7";
                        ws_AdditionalArticles.Range["AO2"].RichText.Text = "FX8";
                        ws_AdditionalArticles.Range["AP2"].RichText.Text = "FX9";
                        ws_AdditionalArticles.Range["AQ2"].RichText.Text = "FX10";
                        ws_AdditionalArticles.Range["AR2"].RichText.Text = "FX11";
                        ws_AdditionalArticles.Range["AS2"].RichText.Text = "FX12";
                        ws_AdditionalArticles.Range["AT2"].RichText.Text = "FX13";
                        ws_AdditionalArticles.Range["AU2"].RichText.Text = "FX14";
                        ws_AdditionalArticles.Range["AV2"].RichText.Text = "FX15";
                        for (int i = 0; i < ladd.Count; i++)
                        {
                            int row = i + 3;
                            ws_AdditionalArticles.Range["A" + row].RichText.Text = ladd[i].PageID;
                            ws_AdditionalArticles.Range["B" + row].RichText.Text = ladd[i].ArticleID;
                            ws_AdditionalArticles.Range["C" + row].RichText.Text = ladd[i].MakroID;
                            ws_AdditionalArticles.Range["D" + row].RichText.Text = ladd[i].Name;
                            ws_AdditionalArticles.Range["E" + row].RichText.Text = ladd[i].Description;
                            ws_AdditionalArticles.Range["F" + row].RichText.Text = ladd[i].Group;
                            ws_AdditionalArticles.Range["G" + row].RichText.Text = ladd[i].Manufacturer_Long;
                            ws_AdditionalArticles.Range["H" + row].RichText.Text = ladd[i].Manufacturer_Short;
                            ws_AdditionalArticles.Range["I" + row].RichText.Text = ladd[i].Supplier;
                            ws_AdditionalArticles.Range["J" + row].RichText.Text = ladd[i].EAN;
                            ws_AdditionalArticles.Range["K" + row].RichText.Text = ladd[i].OrderNumber;
                            ws_AdditionalArticles.Range["L" + row].RichText.Text = ladd[i].Unit;
                            ws_AdditionalArticles.Range["M" + row].RichText.Text = ladd[i].Quantity;
                            ws_AdditionalArticles.Range["N" + row].RichText.Text = (ladd[i].OnSite ? "TRUE" : "FALSE");
                            ws_AdditionalArticles.Range["O" + row].RichText.Text = ladd[i].Tender_Short;
                            ws_AdditionalArticles.Range["P" + row].RichText.Text = ladd[i].Tender_Long;
                            ws_AdditionalArticles.Range["Q" + row].RichText.Text = ladd[i].Tender_Group;
                            ws_AdditionalArticles.Range["R" + row].RichText.Text = ladd[i].Tender_Type;
                            ws_AdditionalArticles.Range["S" + row].RichText.Text = ladd[i].Creator;
                            ws_AdditionalArticles.Range["T" + row].RichText.Text = ladd[i].CreatorDate;
                            ws_AdditionalArticles.Range["U" + row].RichText.Text = ladd[i].Mark;
                            ws_AdditionalArticles.Range["V" + row].RichText.Text = ladd[i].Note;
                            ws_AdditionalArticles.Range["W" + row].RichText.Text = ladd[i].Comment;
                            ws_AdditionalArticles.Range["Y" + row].RichText.Text = ladd[i].File_Function_1;
                            ws_AdditionalArticles.Range["Z" + row].RichText.Text = ladd[i].File_Path_1;
                            ws_AdditionalArticles.Range["AA" + row].RichText.Text = ladd[i].File_Function_2;
                            ws_AdditionalArticles.Range["AB" + row].RichText.Text = ladd[i].File_Path_2;
                            ws_AdditionalArticles.Range["AC" + row].RichText.Text = ladd[i].File_Function_3;
                            ws_AdditionalArticles.Range["AD" + row].RichText.Text = ladd[i].File_Path_3;
                            ws_AdditionalArticles.Range["AE" + row].RichText.Text = ladd[i].File_Function_4;
                            ws_AdditionalArticles.Range["AF" + row].RichText.Text = ladd[i].File_Path_4;
                            ws_AdditionalArticles.Range["AH" + row].RichText.Text = ladd[i].FX1;
                            ws_AdditionalArticles.Range["AI" + row].RichText.Text = ladd[i].FX2;
                            ws_AdditionalArticles.Range["AJ" + row].RichText.Text = ladd[i].FX3;
                            ws_AdditionalArticles.Range["AK" + row].RichText.Text = ladd[i].FX4;
                            ws_AdditionalArticles.Range["AL" + row].RichText.Text = ladd[i].FX5;
                            ws_AdditionalArticles.Range["AM" + row].RichText.Text = ladd[i].FX6;
                            ws_AdditionalArticles.Range["AN" + row].RichText.Text = ladd[i].FX7;
                            ws_AdditionalArticles.Range["AO" + row].RichText.Text = ladd[i].FX8;
                            ws_AdditionalArticles.Range["AP" + row].RichText.Text = ladd[i].FX9;
                            ws_AdditionalArticles.Range["AQ" + row].RichText.Text = ladd[i].FX10;
                            ws_AdditionalArticles.Range["AR" + row].RichText.Text = ladd[i].FX11;
                            ws_AdditionalArticles.Range["AS" + row].RichText.Text = ladd[i].FX12;
                            ws_AdditionalArticles.Range["AT" + row].RichText.Text = ladd[i].FX13;
                            ws_AdditionalArticles.Range["AU" + row].RichText.Text = ladd[i].FX14;
                            ws_AdditionalArticles.Range["AV" + row].RichText.Text = ladd[i].FX15;
                        }

                        Worksheet ws_Datapoints = workbook.Worksheets["Datapoints"] ?? workbook.Worksheets.Add("Datapoints");
                        ws_Datapoints.Range["A2"].RichText.Text = "PageID";
                        ws_Datapoints.Range["B2"].RichText.Text = "DatapointID";
                        ws_Datapoints.Range["C2"].RichText.Text = "MakroID";
                        ws_Datapoints.Range["D2"].RichText.Text = "Key";
                        ws_Datapoints.Range["E2"].RichText.Text = "Counter";
                        ws_Datapoints.Range["F2"].RichText.Text = "Function";
                        ws_Datapoints.Range["G2"].RichText.Text = "FunctionLong";
                        ws_Datapoints.Range["H2"].RichText.Text = "FunctionShort";
                        ws_Datapoints.Range["I2"].RichText.Text = "LVB";
                        ws_Datapoints.Range["J2"].RichText.Text = "Type";
                        ws_Datapoints.Range["K2"].RichText.Text = "Communication";
                        ws_Datapoints.Range["L2"].RichText.Text = "Signal";
                        ws_Datapoints.Range["M2"].RichText.Text = "Function_Name";
                        ws_Datapoints.Range["N2"].RichText.Text = "Function_Source";
                        ws_Datapoints.Range["O2"].RichText.Text = "Function_Note";
                        ws_Datapoints.Range["P2"].RichText.Text = "Note";
                        ws_Datapoints.Range["Q2"].RichText.Text = "Comment";
                        ws_Datapoints.Range["R2"].RichText.Text = "Mark";
                        ws_Datapoints.Range["S2"].RichText.Text = "Hidden";
                        ws_Datapoints.Range["T2"].RichText.Text = "Option";
                        for (int i = 0; i < ldp.Count; i++)
                        {
                            int row = i + 3;
                            ws_Datapoints.Range["A" + row].RichText.Text = ldp[i].PageID;
                            ws_Datapoints.Range["B" + row].RichText.Text = ldp[i].DatapointID;
                            ws_Datapoints.Range["C" + row].RichText.Text = ldp[i].MakroID;
                            ws_Datapoints.Range["D" + row].RichText.Text = ldp[i].Key;
                            ws_Datapoints.Range["E" + row].RichText.Text = ldp[i].Counter;
                            ws_Datapoints.Range["F" + row].RichText.Text = ldp[i].Function;
                            ws_Datapoints.Range["G" + row].RichText.Text = ldp[i].FunctionLong;
                            ws_Datapoints.Range["H" + row].RichText.Text = ldp[i].FunctionShort;
                            ws_Datapoints.Range["I" + row].RichText.Text = ldp[i].LVB;
                            ws_Datapoints.Range["J" + row].RichText.Text = ldp[i].Type;
                            ws_Datapoints.Range["K" + row].RichText.Text = ldp[i].Communication;
                            ws_Datapoints.Range["L" + row].RichText.Text = ldp[i].Signal;
                            ws_Datapoints.Range["M" + row].RichText.Text = ldp[i].Function_Name;
                            ws_Datapoints.Range["N" + row].RichText.Text = ldp[i].Function_Source;
                            ws_Datapoints.Range["O" + row].RichText.Text = ldp[i].Function_Note;
                            ws_Datapoints.Range["P" + row].RichText.Text = ldp[i].Note;
                            ws_Datapoints.Range["Q" + row].RichText.Text = ldp[i].Comment;
                            ws_Datapoints.Range["R" + row].RichText.Text = ldp[i].Mark;
                            ws_Datapoints.Range["S" + row].RichText.Text = (ldp[i].Hidden ? "TRUE" : "FALSE");
                            ws_Datapoints.Range["T" + row].RichText.Text = ldp[i].Option;
                        }

                        Worksheet ws_Wires = workbook.Worksheets["Wires"] ?? workbook.Worksheets.Add("Wires");
                        ws_Wires.Range["A2"].RichText.Text = "PageID";
                        ws_Wires.Range["B2"].RichText.Text = "WireID";
                        ws_Wires.Range["C2"].RichText.Text = "MakroID";
                        ws_Wires.Range["D2"].RichText.Text = "Key";
                        ws_Wires.Range["E2"].RichText.Text = "Counter";
                        ws_Wires.Range["F2"].RichText.Text = "Startpoint";
                        ws_Wires.Range["G2"].RichText.Text = "Function";
                        ws_Wires.Range["H2"].RichText.Text = "Consumer";
                        ws_Wires.Range["I2"].RichText.Text = "Type";
                        ws_Wires.Range["J2"].RichText.Text = "Gauge";
                        ws_Wires.Range["K2"].RichText.Text = "Voltage";
                        ws_Wires.Range["L2"].RichText.Text = "Current";
                        ws_Wires.Range["M2"].RichText.Text = "Power";
                        ws_Wires.Range["N2"].RichText.Text = "Mark";
                        ws_Wires.Range["O2"].RichText.Text = "Distance";
                        ws_Wires.Range["P2"].RichText.Text = "ConnectionPoints";
                        ws_Wires.Range["Q2"].RichText.Text = "Note";
                        ws_Wires.Range["R2"].RichText.Text = "Comment";
                        for (int i = 0; i < lw.Count; i++)
                        {
                            int row = i + 3;
                            ws_Wires.Range["A" + row].RichText.Text = lw[i].PageID;
                            ws_Wires.Range["B" + row].RichText.Text = lw[i].WireID;
                            ws_Wires.Range["C" + row].RichText.Text = lw[i].MakroID;
                            ws_Wires.Range["D" + row].RichText.Text = lw[i].Key;
                            ws_Wires.Range["E" + row].RichText.Text = lw[i].Counter;
                            ws_Wires.Range["F" + row].RichText.Text = lw[i].Startpoint;
                            ws_Wires.Range["G" + row].RichText.Text = lw[i].Function;
                            ws_Wires.Range["H" + row].RichText.Text = (lw[i].Consumer ? "TRUE" : "FALSE");
                            ws_Wires.Range["I" + row].RichText.Text = lw[i].Type;
                            ws_Wires.Range["J" + row].RichText.Text = lw[i].Gauge;
                            ws_Wires.Range["K" + row].RichText.Text = lw[i].Voltage;
                            ws_Wires.Range["L" + row].RichText.Text = lw[i].Current;
                            ws_Wires.Range["M" + row].RichText.Text = lw[i].Power;
                            ws_Wires.Range["N" + row].RichText.Text = lw[i].Mark;
                            ws_Wires.Range["O" + row].RichText.Text = lw[i].Distance;
                            ws_Wires.Range["P" + row].RichText.Text = lw[i].ConnectionPoints;
                            ws_Wires.Range["Q" + row].RichText.Text = lw[i].Note;
                            ws_Wires.Range["R" + row].RichText.Text = lw[i].Comment;
                        }

                        Worksheet ws_Interfaces = workbook.Worksheets["Interfaces"] ?? workbook.Worksheets.Add("Interfaces");
                        ws_Interfaces.Range["A2"].RichText.Text = "PageID";
                        ws_Interfaces.Range["B2"].RichText.Text = "InterfaceID";
                        ws_Interfaces.Range["C2"].RichText.Text = "Key";
                        ws_Interfaces.Range["D2"].RichText.Text = "Counter";
                        ws_Interfaces.Range["E2"].RichText.Text = "Type";
                        ws_Interfaces.Range["F2"].RichText.Text = "Alias";
                        ws_Interfaces.Range["G2"].RichText.Text = "Protocol";
                        ws_Interfaces.Range["H2"].RichText.Text = "Address";
                        ws_Interfaces.Range["I2"].RichText.Text = "HardwareAddress";
                        ws_Interfaces.Range["J2"].RichText.Text = "Gateway";
                        ws_Interfaces.Range["K2"].RichText.Text = "Domainnamesystem_1";
                        ws_Interfaces.Range["L2"].RichText.Text = "Domainnamesystem_2";
                        ws_Interfaces.Range["M2"].RichText.Text = "Subnetmask";
                        ws_Interfaces.Range["N2"].RichText.Text = "Group";
                        ws_Interfaces.Range["O2"].RichText.Text = "Tag";
                        ws_Interfaces.Range["P2"].RichText.Text = "Ports";
                        ws_Interfaces.Range["Q2"].RichText.Text = "Options";
                        ws_Interfaces.Range["R2"].RichText.Text = "Login";
                        ws_Interfaces.Range["S2"].RichText.Text = "Mark";
                        ws_Interfaces.Range["T2"].RichText.Text = "Note";
                        ws_Interfaces.Range["U2"].RichText.Text = "Comment";
                        for (int i = 0; i < li.Count; i++)
                        {
                            int row = i + 3;
                            ws_Interfaces.Range["A" + row].RichText.Text = li[i].PageID;
                            ws_Interfaces.Range["B" + row].RichText.Text = li[i].InterfaceID;
                            ws_Interfaces.Range["C" + row].RichText.Text = li[i].Key;
                            ws_Interfaces.Range["D" + row].RichText.Text = li[i].Counter;
                            ws_Interfaces.Range["E" + row].RichText.Text = li[i].Type;
                            ws_Interfaces.Range["F" + row].RichText.Text = li[i].Alias;
                            ws_Interfaces.Range["G" + row].RichText.Text = li[i].Protocol;
                            ws_Interfaces.Range["H" + row].RichText.Text = li[i].Address;
                            ws_Interfaces.Range["I" + row].RichText.Text = li[i].HardwareAddress;
                            ws_Interfaces.Range["J" + row].RichText.Text = li[i].Gateway;
                            ws_Interfaces.Range["K" + row].RichText.Text = li[i].Domainnamesystem_1;
                            ws_Interfaces.Range["L" + row].RichText.Text = li[i].Domainnamesystem_2;
                            ws_Interfaces.Range["M" + row].RichText.Text = li[i].Subnetmask;
                            ws_Interfaces.Range["N" + row].RichText.Text = li[i].Group;
                            ws_Interfaces.Range["O" + row].RichText.Text = li[i].Tag;
                            ws_Interfaces.Range["P" + row].RichText.Text = li[i].Ports;
                            ws_Interfaces.Range["Q" + row].RichText.Text = li[i].Options;
                            ws_Interfaces.Range["R" + row].RichText.Text = li[i].Login;
                            ws_Interfaces.Range["S" + row].RichText.Text = li[i].Mark;
                            ws_Interfaces.Range["T" + row].RichText.Text = li[i].Note;
                            ws_Interfaces.Range["U" + row].RichText.Text = li[i].Comment;
                        }

                        workbook.SaveToFile(sfd.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Finds the first article whose name or description holds the typed text, opens its path
        /// and selects it.
        /// </summary>
        private void Docking_Search_TextChanged(object sender, TextChangedEventArgs e)
        {
            string search = Docking_Search.Text;
            if (string.IsNullOrWhiteSpace(search))
            {
                return;
            }
            foreach (TreeNodeArticle root in TreeArticle)
            {
                TreeNodeArticle found = FindArticle(root, search);
                if (found != null)
                {
                    for (TreeNodeArticle parent = found._parent; parent != null; parent = parent._parent)
                    {
                        parent.IsExpanded = true;
                    }
                    found.IsSelected = true;
                    return;
                }
            }
        }

        private TreeNodeArticle FindArticle(TreeNodeArticle node, string search)
        {
            if (node.Type != null && node.Type.StartsWith("Article") &&
                ((node.Name ?? "").Contains(search, StringComparison.OrdinalIgnoreCase) || (node.Description ?? "").Contains(search, StringComparison.OrdinalIgnoreCase)))
            {
                return node;
            }
            foreach (TreeNodeArticle child in node.Children)
            {
                TreeNodeArticle found = FindArticle(child, search);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Selects the node under the mouse, so its context menu opens for it.
        /// </summary>
        private void Docking_Treeview_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject parent = VisualTreeHelper.HitTest(Docking_Treeview, e.GetPosition(Docking_Treeview))?.VisualHit;
            while (parent != null && !(parent is TreeViewItem))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            if (parent is TreeViewItem item)
            {
                item.IsSelected = true;
            }
        }

        /// <summary>
        /// Gives the tree the context menu of the selected node's type (Treeview_Context_ + Type,
        /// e.g. Treeview_Context_ArticleLocal); node types without a menu get none.
        /// </summary>
        private void Docking_Treeview_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeNodeArticle selectedItem = Docking_Treeview.SelectedItem as TreeNodeArticle;
            Docking_Treeview.ContextMenu = selectedItem == null ? null : Docking_Treeview.Resources["Treeview_Context_" + selectedItem.Type] as ContextMenu;
        }

        /// <summary>
        /// Ctrl+C copies the selected manufacturer, group or article (CopyArticle), Ctrl+V pastes it
        /// under the selected node (PasteArticle); F2 edits and Delete deletes an article, as their
        /// context menu entries do.
        /// </summary>
        private void Docking_Treeview_KeyDown(object sender, KeyEventArgs e)
        {
            TreeNodeArticle selectedItem = Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selectedItem == null)
            {
                return;
            }
            if (e.Key == Key.C && Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (selectedItem.Type.StartsWith("Manufacturer"))
                {
                    CopyArticle(selectedItem.Source, null, null, selectedItem.Manufacturer, selectedItem.Type);
                }
                if (selectedItem.Type.StartsWith("Group"))
                {
                    CopyArticle(selectedItem.Source, null, selectedItem.Group, selectedItem.Manufacturer, selectedItem.Type);
                }
                if (selectedItem.Type == "ArticleLocal" || selectedItem.Type == "ArticleServer")
                {
                    CopyArticle(selectedItem.Source, selectedItem.ID, selectedItem.Group, selectedItem.Manufacturer, selectedItem.Type);
                }
                e.Handled = true;
            }
            if (e.Key == Key.V && Keyboard.Modifiers == ModifierKeys.Control)
            {
                PasteArticle();
                e.Handled = true;
            }
            if (e.Key == Key.F2)
            {
                if (selectedItem.Type == "ArticleLocal") Treeview_Context_ArticleLocal_Edit_Click(sender, e);
                if (selectedItem.Type == "ArticleServer") Treeview_Context_ArticleServer_Edit_Click(sender, e);
                if (selectedItem.Type == "ArticleOnline") Treeview_Context_ArticleOnline_Edit_Click(sender, e);
            }
            if (e.Key == Key.Delete)
            {
                if (selectedItem.Type == "ArticleLocal") Treeview_Context_ArticleLocal_Delete_Click(sender, e);
                if (selectedItem.Type == "ArticleServer") Treeview_Context_ArticleServer_Delete_Click(sender, e);
            }
        }

        /// <summary>
        /// A double click on an article opens it for editing, as the context entry "Bearbeiten".
        /// </summary>
        private void Docking_Treeview_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TreeNodeArticle selectedItem = Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (selectedItem == null)
            {
                return;
            }
            if (selectedItem.Type == "ArticleLocal") Treeview_Context_ArticleLocal_Edit_Click(sender, e);
            if (selectedItem.Type == "ArticleServer") Treeview_Context_ArticleServer_Edit_Click(sender, e);
            if (selectedItem.Type == "ArticleOnline") Treeview_Context_ArticleOnline_Edit_Click(sender, e);
        }
    }
}
