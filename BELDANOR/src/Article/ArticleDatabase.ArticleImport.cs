/*
 * Imports an article catalogue from an .xlsx workbook into the page's database, replacing stored
 * entries whose uids appear in the file. The click handler asks for confirmation and a file, then
 * reads seven named sheets row by row into separate lists: main articles from "Articles", and
 * child rows (wires, datapoints, interfaces, ports, additional articles, overrides) whose column A
 * names the parent article uid. Once every sheet is read, each child is attached to the main
 * article whose ArticleUid equals the child's ComponentUid, so a child whose parent is not on the
 * Articles sheet is dropped. The articles are then converted with GetSql, written through
 * SqlService in one call, and the page reloads through Load_Articles, Load_Descriptions and
 * Load_Components. Any exception while reading, writing or reloading ends the import and is shown
 * in a message box.
 */
using BELDANOR.References;
using BELDANOR.Sql;
using BELDANOR.Windows;
using Spire.Xls;
using Spire.Xls.Core.Spreadsheet;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDANOR.Article
{
    public partial class ArticleDatabase : Page
    {
        #region Import
        /// <summary>
        /// Runs the whole import synchronously on the UI thread, so the window does not respond
        /// while the workbook is parsed and written. Nothing reaches the database until every sheet
        /// has been read without an exception, because the write step comes only after all seven
        /// loops and the linking pass.
        /// </summary>
        private void Import_Article_Click(object sender, RoutedEventArgs e)
        {
            // The try covers everything from the lock check to the reload, so a failing dialog, a
            // malformed Guid in a child sheet, a SQL error or a failing loader all end in the same
            // catch.
            try
            {
                // The lock check runs before the prompt. When it returns early, the method leaves
                // without reaching the final GC.Collect and cursor reset, which is fine because
                // the cursor has not been changed yet.
                if (BELDANOR.Sql.SqlService.Locked(Database))
                    return;

                // Title and text are looked up through LanguageConverter keys, so the prompt
                // appears in the UI language.
                MessageBoxResult result = CustomMessageBox.Show(BELDANOR.Converters.LanguageConverter.ConvertInCode("Message.Warning"), BELDANOR.Converters.LanguageConverter.ConvertInCode("Message.QuestionImportDatabase"), MessageBoxButton.YesNo, MessageBoxStyle.Warning);
                // Only Yes continues. No skips the whole block and falls through to the final
                // GC.Collect and cursor reset.
                if (result == MessageBoxResult.Yes)
                {
                    // A Windows Forms dialog is used from this WPF page. It is shown modally, and
                    // its result is compared with the Windows Forms DialogResult, not the WPF one.
                    System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                    // Only .xlsx files are offered, which matches the Spire.Xls workbook that
                    // loads the chosen file below.
                    openFileDialog.Filter = "Microsoft Excel-Worksheet (.xlsx)|*.xlsx";
                    openFileDialog.Title = "Import";
                    openFileDialog.FilterIndex = 1;
                    openFileDialog.DefaultExt = ".xlsx";
                    // Suggests "ArticleDatabase" as the file name. The user's choice replaces it
                    // in FileName, which is read again when the workbook is loaded.
                    openFileDialog.FileName = "ArticleDatabase";
                    // RestoreDirectory puts the process's current directory back after the dialog
                    // closes, so browsing to another folder does not change relative paths used
                    // elsewhere.
                    openFileDialog.RestoreDirectory = true;

                    // Cancel or closing the dialog returns before any reading, and before the wait
                    // cursor is set, so skipping the reset at the end leaves nothing behind.
                    if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        return;

                    // The override applies to the whole application until it is set back to null,
                    // which happens at the end of the handler on success or in the catch on
                    // failure.
                    Mouse.OverrideCursor = Cursors.Wait;

                    // Article
                    List<RefArticle> articles = new List<RefArticle>();
                    // Datapoint
                    List<RefDatapoint> datapoints = new List<RefDatapoint>();
                    // Additional Article
                    List<RefArticle> additionalArticles = new List<RefArticle>();
                    // Wire
                    List<RefWire> wires = new List<RefWire>();
                    // Interface
                    List<RefInterface> interfaces = new List<RefInterface>();
                    // Port
                    List<RefPort> ports = new List<RefPort>();
                    // Override
                    List<RefOverride> overrides = new List<RefOverride>();

                    // The Spire.Xls workbook holds the whole file in memory for all seven sheet
                    // loops and becomes unreachable once the try block ends.
                    Workbook workbook = new Workbook();
                    // The path comes from the dialog above. A file that cannot be opened raises an
                    // exception that the catch reports before any sheet is read.
                    workbook.LoadFromFile(openFileDialog.FileName);
                    // Computing all formulas first makes DisplayedText return calculated results
                    // for formula cells, so sheets that derive uids or values from other cells
                    // import the computed text.
                    workbook.CalculateAllValue();

                    // Articles     A-AX
                    Worksheet articles_worksheet = workbook.Worksheets["Articles"];
                    // Row 1 is never read, so it can hold column headers. Example: rows 2 and 3
                    // have a name, row 4 is blank, row 5 has a name, rows 6 and 7 are blank; rows
                    // 2, 3 and 5 are imported, the loop stops after row 7, and row 8 is never
                    // looked at.
                    int articles_row = 2;
                    // Counts consecutive rows that failed the test. The loop condition ends the
                    // sheet when it reaches 2.
                    int articles_stop = 0;
                    // The stop counter is reset by every kept row, so scanning ends at two rows in
                    // a row that fail the test. The same rule applies to every sheet below.
                    while (articles_stop < 2)
                    {
                        // DisplayedText is the cell text as formatted for display, not the raw
                        // value. A cell holding 1 but formatted as "1.00" therefore fails every ==
                        // "1" flag test below and reads as false.
                        string articles_uid = articles_worksheet.Range["A" + articles_row.ToString()].DisplayedText;
                        string articles_compuid = articles_worksheet.Range["B" + articles_row.ToString()].DisplayedText;
                        // A main article row is recognised by a non-blank name in column F, not by
                        // its uid. A row with data in other columns but an empty name counts as a
                        // gap and its data is ignored.
                        if (!string.IsNullOrWhiteSpace(articles_worksheet.Range["F" + articles_row.ToString()].DisplayedText))
                        {
                            // Konversion                           
                            Guid uid = IsGuid(articles_uid) ? new Guid(articles_uid) : Guid.NewGuid();
                            // The uid is taken from column A when IsGuid accepts it, otherwise a
                            // fresh Guid is made. Example: an empty A gives a new uid on each
                            // import, so the row is inserted as a new entry instead of replacing
                            // one, and no child row can point to it because that uid never
                            // appeared in the workbook. ComponentUid is Guid.Empty for every main
                            // article. Quantity is parsed with the current culture, and text that
                            // does not parse, including an empty cell, becomes 0. ArticleOnSite is
                            // true only for the exact text "1".
                            RefArticle article = new RefArticle()
                            {
                                ArticleUid = uid,
                                ComponentUid = Guid.Empty,
                                ArticleLid = articles_worksheet.Range["C" + articles_row.ToString()].DisplayedText,
                                ArticleMacro = articles_worksheet.Range["D" + articles_row.ToString()].DisplayedText,
                                ArticleType = articles_worksheet.Range["E" + articles_row.ToString()].DisplayedText,
                                ArticleName = articles_worksheet.Range["F" + articles_row.ToString()].DisplayedText,
                                ArticleDescription = articles_worksheet.Range["G" + articles_row.ToString()].DisplayedText,
                                ArticleManufacturerL = articles_worksheet.Range["H" + articles_row.ToString()].DisplayedText,
                                ArticleManufacturerS = articles_worksheet.Range["I" + articles_row.ToString()].DisplayedText,
                                ArticleSupplier = articles_worksheet.Range["J" + articles_row.ToString()].DisplayedText,
                                ArticleGroup = articles_worksheet.Range["K" + articles_row.ToString()].DisplayedText,
                                ArticleOnSite = (articles_worksheet.Range["L" + articles_row.ToString()].DisplayedText == "1"),

                                ArticleEan = articles_worksheet.Range["M" + articles_row.ToString()].DisplayedText,
                                ArticleOrder = articles_worksheet.Range["N" + articles_row.ToString()].DisplayedText,
                                ArticleQuantity = (double.TryParse(articles_worksheet.Range["O" + articles_row.ToString()].DisplayedText, out double val_2_1)) ? val_2_1 : 0,
                                ArticleUnit = articles_worksheet.Range["P" + articles_row.ToString()].DisplayedText,
                                ArticleTenderGroup = articles_worksheet.Range["Q" + articles_row.ToString()].DisplayedText,
                                ArticleTenderType = articles_worksheet.Range["R" + articles_row.ToString()].DisplayedText,
                                ArticleTenderShort = articles_worksheet.Range["S" + articles_row.ToString()].DisplayedText,
                                ArticleTenderLong = articles_worksheet.Range["T" + articles_row.ToString()].DisplayedText,

                                ArticleEditor = articles_worksheet.Range["U" + articles_row.ToString()].DisplayedText,
                                ArticleEditorDate = articles_worksheet.Range["V" + articles_row.ToString()].DisplayedText,
                                ArticleCreator = articles_worksheet.Range["W" + articles_row.ToString()].DisplayedText,
                                ArticleCreatorDate = articles_worksheet.Range["X" + articles_row.ToString()].DisplayedText,
                                ArticleMark = articles_worksheet.Range["Y" + articles_row.ToString()].DisplayedText,

                                ArticleFileFunction1 = articles_worksheet.Range["Z" + articles_row.ToString()].DisplayedText,
                                ArticleFilePath1 = articles_worksheet.Range["AA" + articles_row.ToString()].DisplayedText,
                                ArticleFileFunction2 = articles_worksheet.Range["AB" + articles_row.ToString()].DisplayedText,
                                ArticleFilePath2 = articles_worksheet.Range["AC" + articles_row.ToString()].DisplayedText,
                                ArticleFileFunction3 = articles_worksheet.Range["AD" + articles_row.ToString()].DisplayedText,
                                ArticleFilePath3 = articles_worksheet.Range["AE" + articles_row.ToString()].DisplayedText,
                                ArticleFileFunction4 = articles_worksheet.Range["AF" + articles_row.ToString()].DisplayedText,
                                ArticleFilePath4 = articles_worksheet.Range["AG" + articles_row.ToString()].DisplayedText,

                                ArticleFX1 = articles_worksheet.Range["AH" + articles_row.ToString()].DisplayedText,
                                ArticleFX2 = articles_worksheet.Range["AI" + articles_row.ToString()].DisplayedText,
                                ArticleFX3 = articles_worksheet.Range["AJ" + articles_row.ToString()].DisplayedText,
                                ArticleFX4 = articles_worksheet.Range["AK" + articles_row.ToString()].DisplayedText,
                                ArticleFX5 = articles_worksheet.Range["AL" + articles_row.ToString()].DisplayedText,
                                ArticleFX6 = articles_worksheet.Range["AM" + articles_row.ToString()].DisplayedText,
                                ArticleFX7 = articles_worksheet.Range["AN" + articles_row.ToString()].DisplayedText,
                                ArticleFX8 = articles_worksheet.Range["AO" + articles_row.ToString()].DisplayedText,
                                ArticleFX9 = articles_worksheet.Range["AP" + articles_row.ToString()].DisplayedText,
                                ArticleFX10 = articles_worksheet.Range["AQ" + articles_row.ToString()].DisplayedText,
                                ArticleFX11 = articles_worksheet.Range["AR" + articles_row.ToString()].DisplayedText,
                                ArticleFX12 = articles_worksheet.Range["AS" + articles_row.ToString()].DisplayedText,
                                ArticleFX13 = articles_worksheet.Range["AT" + articles_row.ToString()].DisplayedText,
                                ArticleFX14 = articles_worksheet.Range["AU" + articles_row.ToString()].DisplayedText,
                                ArticleFX15 = articles_worksheet.Range["AV" + articles_row.ToString()].DisplayedText,

                                ArticleComment = articles_worksheet.Range["AW" + articles_row.ToString()].DisplayedText,
                                ArticleNote = articles_worksheet.Range["AX" + articles_row.ToString()].DisplayedText,
                            };

                            // Add to list
                            articles.Add(article);

                            // A kept row moves to the next row and clears the gap count, so single
                            // blank rows between articles do not end the sheet.
                            articles_row++;
                            // Resetting here is what makes only two consecutive failing rows, not
                            // two failing rows in total, stop the scan.
                            articles_stop = 0;
                        }
                        else
                        {
                            // A failing row still advances, so the scan can step over one gap and
                            // continue on the row after it.
                            articles_row++;
                            // The second consecutive increment ends the loop, and nothing further
                            // down this sheet is read.
                            articles_stop++;
                        }
                    }

                    // Wires        A-R
                    Worksheet wires_worksheet = workbook.Worksheets["Wires"];
                    // Child sheets also start at row 2, leaving row 1 for headers.
                    int wires_row = 2;
                    int wires_stop = 0;
                    // Same two-gap rule as the Articles sheet, but a row counts as kept only when
                    // column A is a valid Guid.
                    while (wires_stop < 2)
                    {
                        // Column A holds the uid of the parent article. It becomes ComponentUid,
                        // which the linking pass matches against ArticleUid.
                        string wires_uid = wires_worksheet.Range["A" + wires_row.ToString()].DisplayedText;
                        // Column B holds the wire's own uid.
                        string wires_compuid = wires_worksheet.Range["B" + wires_row.ToString()].DisplayedText;
                        // A row whose column A is empty or not a Guid counts as a gap, even if the
                        // rest of the row is filled, so two such rows in a row end the Wires
                        // sheet.
                        if (IsGuid(wires_uid))
                        {
                            // Konversion
                            Guid uid = (!string.IsNullOrWhiteSpace(wires_compuid)) ? new Guid(wires_compuid) : Guid.NewGuid();
                            // WireUid comes from column B when B is not blank, otherwise a fresh
                            // Guid is made. A non-blank B must be a valid Guid, or the Guid
                            // constructor throws, the catch reports it, and nothing is written.
                            // Current, power and distance fall back to 0 when the text does not
                            // parse as a double. The core count must parse as an int, so "2.5"
                            // becomes 0. WireConsumer is true only for "1".
                            RefWire row = new RefWire()
                            {
                                WireUid = uid,
                                ComponentUid = new Guid(wires_uid),
                                WireKey = wires_worksheet.Range["C" + wires_row.ToString()].DisplayedText,
                                WireCounter = wires_worksheet.Range["D" + wires_row.ToString()].DisplayedText,
                                WireFunction = wires_worksheet.Range["E" + wires_row.ToString()].DisplayedText,
                                WireTrade = wires_worksheet.Range["F" + wires_row.ToString()].DisplayedText,
                                WireType = wires_worksheet.Range["G" + wires_row.ToString()].DisplayedText,
                                WireGauge = wires_worksheet.Range["H" + wires_row.ToString()].DisplayedText,
                                WireStart = wires_worksheet.Range["I" + wires_row.ToString()].DisplayedText,
                                WireConsumer = (wires_worksheet.Range["J" + wires_row.ToString()].DisplayedText == "1"),
                                WireVoltage = wires_worksheet.Range["K" + wires_row.ToString()].DisplayedText,
                                WireCurrent = (double.TryParse(wires_worksheet.Range["L" + wires_row.ToString()].DisplayedText, out double val_b_1)) ? val_b_1 : 0,
                                WirePower = (double.TryParse(wires_worksheet.Range["M" + wires_row.ToString()].DisplayedText, out double val_b_2)) ? val_b_2 : 0,
                                WireDistance = (double.TryParse(wires_worksheet.Range["N" + wires_row.ToString()].DisplayedText, out double val_b_3)) ? val_b_3 : 0,
                                WireCore = (int.TryParse(wires_worksheet.Range["O" + wires_row.ToString()].DisplayedText, out int val_b_4)) ? val_b_4 : 0,
                                WireNote = wires_worksheet.Range["P" + wires_row.ToString()].DisplayedText,
                                WireComment = wires_worksheet.Range["Q" + wires_row.ToString()].DisplayedText,
                                WireMark = wires_worksheet.Range["R" + wires_row.ToString()].DisplayedText,
                            };

                            // Add to list
                            wires.Add(row);

                            // Advance and clear the gap count, exactly as in the Articles loop.
                            wires_row++;
                            // Clears the gap count so only consecutive failures can stop the Wires
                            // scan.
                            wires_stop = 0;
                        }
                        else
                        {
                            // A row without a parent Guid is skipped but still moves the scan
                            // forward.
                            wires_row++;
                            // Two consecutive rows without a parent Guid end the Wires sheet.
                            wires_stop++;
                        }
                    }

                    // Datapoints   A-AC
                    Worksheet datapoints_worksheet = workbook.Worksheets["Datapoints"];
                    // Datapoints use the same layout rule as the other child sheets: parent
                    // article uid in A, own uid in B, fields from C onward.
                    int datapoints_row = 2;
                    int datapoints_stop = 0;
                    // Same loop and stop rule as the Wires sheet.
                    while (datapoints_stop < 2)
                    {
                        // Parent article uid, matched by ComponentUid in the linking pass.
                        string datapoints_uid = datapoints_worksheet.Range["A" + datapoints_row.ToString()].DisplayedText;
                        // Own datapoint uid. When blank, a fresh Guid is made.
                        string datapoints_compuid = datapoints_worksheet.Range["B" + datapoints_row.ToString()].DisplayedText;
                        // Only a Guid in column A keeps the row, so a datapoint without a parent
                        // reference is never imported.
                        if (IsGuid(datapoints_uid))
                        {
                            // Konversion
                            Guid uid = (!string.IsNullOrWhiteSpace(datapoints_compuid)) ? new Guid(datapoints_compuid) : Guid.NewGuid();
                            // As with wires, a non-blank column B that is not a Guid throws and
                            // aborts the whole import. All fields except DatapointHidden stay as
                            // text. DatapointHidden is true only for "1", so "0", "", "yes" and
                            // "TRUE" all give false.
                            RefDatapoint row = new()
                            {
                                DatapointUid = uid,
                                ComponentUid = new Guid(datapoints_uid),
                                DatapointKey = datapoints_worksheet.Range["C" + datapoints_row.ToString()].DisplayedText,
                                DatapointCounter = datapoints_worksheet.Range["D" + datapoints_row.ToString()].DisplayedText,
                                DatapointUnique = datapoints_worksheet.Range["E" + datapoints_row.ToString()].DisplayedText,
                                DatapointType = datapoints_worksheet.Range["F" + datapoints_row.ToString()].DisplayedText,
                                DatapointProtocol = datapoints_worksheet.Range["G" + datapoints_row.ToString()].DisplayedText,
                                DatapointSignal = datapoints_worksheet.Range["H" + datapoints_row.ToString()].DisplayedText,
                                DatapointScale = datapoints_worksheet.Range["I" + datapoints_row.ToString()].DisplayedText,
                                DatapointUnit = datapoints_worksheet.Range["J" + datapoints_row.ToString()].DisplayedText,
                                DatapointLvb = datapoints_worksheet.Range["K" + datapoints_row.ToString()].DisplayedText,
                                DatapointExtra = datapoints_worksheet.Range["L" + datapoints_row.ToString()].DisplayedText,
                                DatapointFunction = datapoints_worksheet.Range["M" + datapoints_row.ToString()].DisplayedText,
                                DatapointFunctionS = datapoints_worksheet.Range["N" + datapoints_row.ToString()].DisplayedText,
                                DatapointFunctionL = datapoints_worksheet.Range["O" + datapoints_row.ToString()].DisplayedText,
                                DatapointMacro = datapoints_worksheet.Range["P" + datapoints_row.ToString()].DisplayedText,
                                DatapointVdi = datapoints_worksheet.Range["R" + datapoints_row.ToString()].DisplayedText,
                                DatapointVdiComment = datapoints_worksheet.Range["S" + datapoints_row.ToString()].DisplayedText,
                                DatapointFx1 = datapoints_worksheet.Range["T" + datapoints_row.ToString()].DisplayedText,
                                DatapointFx2 = datapoints_worksheet.Range["U" + datapoints_row.ToString()].DisplayedText,
                                DatapointFx3 = datapoints_worksheet.Range["V" + datapoints_row.ToString()].DisplayedText,
                                DatapointFx4 = datapoints_worksheet.Range["W" + datapoints_row.ToString()].DisplayedText,
                                DatapointFx5 = datapoints_worksheet.Range["X" + datapoints_row.ToString()].DisplayedText,
                                DatapointNote = datapoints_worksheet.Range["Y" + datapoints_row.ToString()].DisplayedText,
                                DatapointComment = datapoints_worksheet.Range["Z" + datapoints_row.ToString()].DisplayedText,
                                DatapointOption = datapoints_worksheet.Range["AA" + datapoints_row.ToString()].DisplayedText,
                                DatapointHidden = (datapoints_worksheet.Range["AB" + datapoints_row.ToString()].DisplayedText == "1"),
                                DatapointMark = datapoints_worksheet.Range["AC" + datapoints_row.ToString()].DisplayedText,
                            };

                            // Add to list
                            datapoints.Add(row);

                            // Kept row: next row, gap count back to zero.
                            datapoints_row++;
                            // Clears the gap count after a kept datapoint.
                            datapoints_stop = 0;
                        }
                        else
                        {
                            // Skipped row: next row, one more gap counted.
                            datapoints_row++;
                            // Two consecutive gaps end the Datapoints sheet.
                            datapoints_stop++;
                        }
                    }

                    // Interfaces   A-T
                    Worksheet interfaces_worksheet = workbook.Worksheets["Interfaces"];
                    // Interfaces start at row 2 with parent uid in A and own uid in B.
                    int interfaces_row = 2;
                    int interfaces_stop = 0;
                    // Same two-gap stop rule as the other child sheets.
                    while (interfaces_stop < 2)
                    {
                        // Parent article uid. It must be a valid Guid for the row to count.
                        string interfaces_uid = interfaces_worksheet.Range["A" + interfaces_row.ToString()].DisplayedText;
                        // Own interface uid. When blank, a fresh Guid is made.
                        string interfaces_compuid = interfaces_worksheet.Range["B" + interfaces_row.ToString()].DisplayedText;
                        // Only a valid Guid in column A keeps the interface row.
                        if (IsGuid(interfaces_uid))
                        {
                            // Konversion
                            Guid uid = (!string.IsNullOrWhiteSpace(interfaces_compuid)) ? new Guid(interfaces_compuid) : Guid.NewGuid();
                            // Every interface field is copied as plain text, including
                            // address-like values such as IP, gateway, subnet and DNS, so no
                            // format check happens here. A non-blank column B that is not a Guid
                            // throws, and the import stops in the catch.
                            RefInterface row = new RefInterface()
                            {
                                InterfaceUid = uid,
                                ComponentUid = new Guid(interfaces_uid),
                                InterfaceKey = interfaces_worksheet.Range["C" + interfaces_row.ToString()].DisplayedText,
                                InterfaceCounter = interfaces_worksheet.Range["D" + interfaces_row.ToString()].DisplayedText,
                                InterfaceType = interfaces_worksheet.Range["E" + interfaces_row.ToString()].DisplayedText,
                                InterfaceProtocol = interfaces_worksheet.Range["F" + interfaces_row.ToString()].DisplayedText,
                                InterfaceAlias = interfaces_worksheet.Range["G" + interfaces_row.ToString()].DisplayedText,
                                InterfaceIp = interfaces_worksheet.Range["H" + interfaces_row.ToString()].DisplayedText,
                                InterfaceMac = interfaces_worksheet.Range["I" + interfaces_row.ToString()].DisplayedText,
                                InterfaceGw = interfaces_worksheet.Range["J" + interfaces_row.ToString()].DisplayedText,
                                InterfaceSub = interfaces_worksheet.Range["K" + interfaces_row.ToString()].DisplayedText,
                                InterfaceDns1 = interfaces_worksheet.Range["L" + interfaces_row.ToString()].DisplayedText,
                                InterfaceDns2 = interfaces_worksheet.Range["M" + interfaces_row.ToString()].DisplayedText,
                                InterfaceGroup = interfaces_worksheet.Range["N" + interfaces_row.ToString()].DisplayedText,
                                InterfacePort = interfaces_worksheet.Range["O" + interfaces_row.ToString()].DisplayedText,
                                InterfaceOption = interfaces_worksheet.Range["P" + interfaces_row.ToString()].DisplayedText,
                                InterfaceLogin = interfaces_worksheet.Range["Q" + interfaces_row.ToString()].DisplayedText,
                                InterfaceNote = interfaces_worksheet.Range["R" + interfaces_row.ToString()].DisplayedText,
                                InterfaceComment = interfaces_worksheet.Range["S" + interfaces_row.ToString()].DisplayedText,
                                InterfaceMark = interfaces_worksheet.Range["T" + interfaces_row.ToString()].DisplayedText
                            };

                            // Add to list
                            interfaces.Add(row);

                            // Kept interface row: advance and reset the gap count.
                            interfaces_row++;
                            // Clears the gap count after a kept interface.
                            interfaces_stop = 0;
                        }
                        else
                        {
                            // Skipped interface row still advances.
                            interfaces_row++;
                            // Two consecutive gaps end the Interfaces sheet.
                            interfaces_stop++;
                        }
                    }

                    // Ports        A-P
                    Worksheet ports_worksheet = workbook.Worksheets["Ports"];
                    // Ports start at row 2 with parent uid in A and own uid in B.
                    int ports_row = 2;
                    int ports_stop = 0;
                    // Same two-gap stop rule as the other child sheets.
                    while (ports_stop < 2)
                    {
                        // Parent article uid, the key for the linking pass.
                        string ports_uid = ports_worksheet.Range["A" + ports_row.ToString()].DisplayedText;
                        // Own port uid. When blank, a fresh Guid is made.
                        string ports_compuid = ports_worksheet.Range["B" + ports_row.ToString()].DisplayedText;
                        // Only a valid Guid in column A keeps the port row.
                        if (IsGuid(ports_uid))
                        {
                            // Konversion
                            Guid uid = (!string.IsNullOrWhiteSpace(ports_compuid)) ? new Guid(ports_compuid) : Guid.NewGuid();
                            // Max devices and max points must parse as int, so "8" gives 8 while
                            // "8.0" or an empty cell gives 0. Max power parses as a double and
                            // also falls back to 0. Each of the five signal flags in K through O
                            // is true only when its cell shows exactly "1". A non-blank column B
                            // that is not a Guid throws.
                            RefPort row = new()
                            {
                                PortUid = uid,
                                ComponentUid = new Guid(ports_uid),
                                PortUids = ports_worksheet.Range["C" + ports_row.ToString()].DisplayedText,
                                PortName = ports_worksheet.Range["D" + ports_row.ToString()].DisplayedText,
                                PortDescription = ports_worksheet.Range["E" + ports_row.ToString()].DisplayedText,
                                PortFilter = ports_worksheet.Range["F" + ports_row.ToString()].DisplayedText,
                                PortProtocol = ports_worksheet.Range["G" + ports_row.ToString()].DisplayedText,
                                PortMaxDevices = (int.TryParse(ports_worksheet.Range["H" + ports_row.ToString()].DisplayedText, out int val_e_1)) ? val_e_1 : 0,
                                PortMaxPoints = (int.TryParse(ports_worksheet.Range["I" + ports_row.ToString()].DisplayedText, out int val_e_2)) ? val_e_2 : 0,
                                PortMaxPower = (double.TryParse(ports_worksheet.Range["J" + ports_row.ToString()].DisplayedText, out double val_e_3)) ? val_e_3 : 0,
                                PortBi = (ports_worksheet.Range["K" + ports_row.ToString()].DisplayedText == "1"),
                                PortBo = (ports_worksheet.Range["L" + ports_row.ToString()].DisplayedText == "1"),
                                PortAi = (ports_worksheet.Range["M" + ports_row.ToString()].DisplayedText == "1"),
                                PortAo = (ports_worksheet.Range["N" + ports_row.ToString()].DisplayedText == "1"),
                                PortBus = (ports_worksheet.Range["O" + ports_row.ToString()].DisplayedText == "1"),
                                PortOption = ports_worksheet.Range["P" + ports_row.ToString()].DisplayedText
                            };

                            // Add to list
                            ports.Add(row);

                            // Kept port row: advance and reset the gap count.
                            ports_row++;
                            // Clears the gap count after a kept port.
                            ports_stop = 0;
                        }
                        else
                        {
                            // Skipped port row still advances.
                            ports_row++;
                            // Two consecutive gaps end the Ports sheet.
                            ports_stop++;
                        }
                    }

                    // Additional Articles   A-AX
                    Worksheet additionalArticles_worksheet = workbook.Worksheets["Additionals"];
                    // The "Additionals" sheet uses the same column layout as Articles, but column
                    // A is the parent article uid and column B the additional article's own uid.
                    int additionalArticles_row = 2;
                    int additionalArticles_stop = 0;
                    // Same two-gap stop rule as the other child sheets.
                    while (additionalArticles_stop < 2)
                    {
                        // Parent article uid. It becomes ComponentUid, so the linking pass can
                        // attach this row to its main article.
                        string additionalArticles_uid = additionalArticles_worksheet.Range["A" + additionalArticles_row.ToString()].DisplayedText;
                        // Own uid of the additional article. When blank, a fresh Guid is made.
                        string additionalArticles_compuid = additionalArticles_worksheet.Range["B" + additionalArticles_row.ToString()].DisplayedText;
                        // Unlike the Articles sheet, the row test is a Guid in column A, not a
                        // name in column F, so an additional article with an empty name is still
                        // imported as long as it has a parent reference.
                        if (IsGuid(additionalArticles_uid))
                        {
                            // Konversion                           
                            Guid uid = (!string.IsNullOrWhiteSpace(additionalArticles_compuid)) ? new Guid(additionalArticles_compuid) : Guid.NewGuid();
                            // Additional articles go only into their own list and are never added
                            // to the main list, so they reach the database only through the
                            // ArticleAdditionalArticles collection of their parent. Quantity falls
                            // back to 0 and ArticleOnSite is true only for "1", as on the Articles
                            // sheet. A non-blank column B that is not a Guid throws.
                            RefArticle article = new RefArticle()
                            {
                                ArticleUid = uid,
                                ComponentUid = new Guid(additionalArticles_uid),
                                ArticleLid = additionalArticles_worksheet.Range["C" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleMacro = additionalArticles_worksheet.Range["D" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleType = additionalArticles_worksheet.Range["E" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleName = additionalArticles_worksheet.Range["F" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleDescription = additionalArticles_worksheet.Range["G" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleManufacturerL = additionalArticles_worksheet.Range["H" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleManufacturerS = additionalArticles_worksheet.Range["I" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleSupplier = additionalArticles_worksheet.Range["J" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleGroup = additionalArticles_worksheet.Range["K" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleOnSite = (additionalArticles_worksheet.Range["L" + additionalArticles_row.ToString()].DisplayedText == "1"),

                                ArticleEan = additionalArticles_worksheet.Range["M" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleOrder = additionalArticles_worksheet.Range["N" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleQuantity = (double.TryParse(additionalArticles_worksheet.Range["O" + additionalArticles_row.ToString()].DisplayedText, out double val_a_1)) ? val_a_1 : 0,
                                ArticleUnit = additionalArticles_worksheet.Range["P" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleTenderGroup = additionalArticles_worksheet.Range["Q" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleTenderType = additionalArticles_worksheet.Range["R" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleTenderShort = additionalArticles_worksheet.Range["S" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleTenderLong = additionalArticles_worksheet.Range["T" + additionalArticles_row.ToString()].DisplayedText,

                                ArticleEditor = additionalArticles_worksheet.Range["U" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleEditorDate = additionalArticles_worksheet.Range["V" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleCreator = additionalArticles_worksheet.Range["W" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleCreatorDate = additionalArticles_worksheet.Range["X" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleMark = additionalArticles_worksheet.Range["Y" + additionalArticles_row.ToString()].DisplayedText,

                                ArticleFileFunction1 = additionalArticles_worksheet.Range["Z" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFilePath1 = additionalArticles_worksheet.Range["AA" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFileFunction2 = additionalArticles_worksheet.Range["AB" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFilePath2 = additionalArticles_worksheet.Range["AC" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFileFunction3 = additionalArticles_worksheet.Range["AD" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFilePath3 = additionalArticles_worksheet.Range["AE" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFileFunction4 = additionalArticles_worksheet.Range["AF" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFilePath4 = additionalArticles_worksheet.Range["AG" + additionalArticles_row.ToString()].DisplayedText,

                                ArticleFX1 = additionalArticles_worksheet.Range["AH" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFX2 = additionalArticles_worksheet.Range["AI" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFX3 = additionalArticles_worksheet.Range["AJ" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFX4 = additionalArticles_worksheet.Range["AK" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFX5 = additionalArticles_worksheet.Range["AL" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFX6 = additionalArticles_worksheet.Range["AM" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFX7 = additionalArticles_worksheet.Range["AN" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFX8 = additionalArticles_worksheet.Range["AO" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFX9 = additionalArticles_worksheet.Range["AP" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFX10 = additionalArticles_worksheet.Range["AQ" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFX11 = additionalArticles_worksheet.Range["AR" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFX12 = additionalArticles_worksheet.Range["AS" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFX13 = additionalArticles_worksheet.Range["AT" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFX14 = additionalArticles_worksheet.Range["AU" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleFX15 = additionalArticles_worksheet.Range["AV" + additionalArticles_row.ToString()].DisplayedText,

                                ArticleComment = additionalArticles_worksheet.Range["AW" + additionalArticles_row.ToString()].DisplayedText,
                                ArticleNote = additionalArticles_worksheet.Range["AX" + additionalArticles_row.ToString()].DisplayedText,
                            };

                            // Add to list
                            additionalArticles.Add(article);

                            // Kept additional article: advance and reset the gap count.
                            additionalArticles_row++;
                            // Clears the gap count after a kept additional article.
                            additionalArticles_stop = 0;
                        }
                        else
                        {
                            // Skipped row still advances.
                            additionalArticles_row++;
                            // Two consecutive gaps end the Additionals sheet.
                            additionalArticles_stop++;
                        }
                    }

                    // Overrides    A-AP
                    Worksheet overrides_worksheet = workbook.Worksheets["Overrides"];
                    // Overrides start at row 2 with parent uid in A and own uid in B.
                    int overrides_row = 2;
                    int overrides_stop = 0;
                    // Same two-gap stop rule as the other child sheets.
                    while (overrides_stop < 2)
                    {
                        // Parent article uid, used by the linking pass.
                        string overrides_uid = overrides_worksheet.Range["A" + overrides_row.ToString()].DisplayedText;
                        // Own override uid. When blank, a fresh Guid is made.
                        string overrides_compuid = overrides_worksheet.Range["B" + overrides_row.ToString()].DisplayedText;
                        // Only a valid Guid in column A keeps the override row.
                        if (IsGuid(overrides_uid))
                        {
                            // Konversion                           
                            Guid uid = (!string.IsNullOrWhiteSpace(overrides_compuid)) ? new Guid(overrides_compuid) : Guid.NewGuid();
                            // Twenty target and value pairs follow in adjacent columns. Pair n
                            // sits in columns 2n+1 and 2n+2, counting from 1: pair 1 is C and D
                            // (3, 4), and pair 20 is AO and AP (41, 42). Every target and value
                            // stays as text, and empty cells become empty strings. A non-blank
                            // column B that is not a Guid throws.
                            RefOverride row = new RefOverride()
                            {
                                OverrideUid = uid,
                                ComponentUid = new Guid(overrides_uid),
                                OverrideTarget01 = overrides_worksheet.Range["C" + overrides_row.ToString()].DisplayedText,
                                OverrideValue01 = overrides_worksheet.Range["D" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget02 = overrides_worksheet.Range["E" + overrides_row.ToString()].DisplayedText,
                                OverrideValue02 = overrides_worksheet.Range["F" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget03 = overrides_worksheet.Range["G" + overrides_row.ToString()].DisplayedText,
                                OverrideValue03 = overrides_worksheet.Range["H" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget04 = overrides_worksheet.Range["I" + overrides_row.ToString()].DisplayedText,
                                OverrideValue04 = overrides_worksheet.Range["J" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget05 = overrides_worksheet.Range["K" + overrides_row.ToString()].DisplayedText,
                                OverrideValue05 = overrides_worksheet.Range["L" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget06 = overrides_worksheet.Range["M" + overrides_row.ToString()].DisplayedText,
                                OverrideValue06 = overrides_worksheet.Range["N" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget07 = overrides_worksheet.Range["O" + overrides_row.ToString()].DisplayedText,
                                OverrideValue07 = overrides_worksheet.Range["P" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget08 = overrides_worksheet.Range["Q" + overrides_row.ToString()].DisplayedText,
                                OverrideValue08 = overrides_worksheet.Range["R" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget09 = overrides_worksheet.Range["S" + overrides_row.ToString()].DisplayedText,
                                OverrideValue09 = overrides_worksheet.Range["T" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget10 = overrides_worksheet.Range["U" + overrides_row.ToString()].DisplayedText,
                                OverrideValue10 = overrides_worksheet.Range["V" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget11 = overrides_worksheet.Range["W" + overrides_row.ToString()].DisplayedText,
                                OverrideValue11 = overrides_worksheet.Range["X" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget12 = overrides_worksheet.Range["Y" + overrides_row.ToString()].DisplayedText,
                                OverrideValue12 = overrides_worksheet.Range["Z" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget13 = overrides_worksheet.Range["AA" + overrides_row.ToString()].DisplayedText,
                                OverrideValue13 = overrides_worksheet.Range["AB" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget14 = overrides_worksheet.Range["AC" + overrides_row.ToString()].DisplayedText,
                                OverrideValue14 = overrides_worksheet.Range["AD" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget15 = overrides_worksheet.Range["AE" + overrides_row.ToString()].DisplayedText,
                                OverrideValue15 = overrides_worksheet.Range["AF" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget16 = overrides_worksheet.Range["AG" + overrides_row.ToString()].DisplayedText,
                                OverrideValue16 = overrides_worksheet.Range["AH" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget17 = overrides_worksheet.Range["AI" + overrides_row.ToString()].DisplayedText,
                                OverrideValue17 = overrides_worksheet.Range["AJ" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget18 = overrides_worksheet.Range["AK" + overrides_row.ToString()].DisplayedText,
                                OverrideValue18 = overrides_worksheet.Range["AL" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget19 = overrides_worksheet.Range["AM" + overrides_row.ToString()].DisplayedText,
                                OverrideValue19 = overrides_worksheet.Range["AN" + overrides_row.ToString()].DisplayedText,
                                OverrideTarget20 = overrides_worksheet.Range["AO" + overrides_row.ToString()].DisplayedText,
                                OverrideValue20 = overrides_worksheet.Range["AP" + overrides_row.ToString()].DisplayedText,

                            };

                            // Add to list
                            overrides.Add(row);

                            // Kept override row: advance and reset the gap count.
                            overrides_row++;
                            // Clears the gap count after a kept override.
                            overrides_stop = 0;
                        }
                        else
                        {
                            // Skipped override row still advances.
                            overrides_row++;
                            // Two consecutive gaps end the Overrides sheet, which is the last one
                            // read.
                            overrides_stop++;
                        }
                    }

                    // Add Lines to Articles
                    foreach (RefArticle article in articles)
                    {
                        // Datapoints
                        foreach (RefDatapoint datapoint in datapoints.Where((RefDatapoint d) => d.ComponentUid == article.ArticleUid))
                            article.ArticleDatapoints.Add(datapoint);

                        // Wires
                        foreach (RefWire wire in wires.Where((RefWire w) => w.ComponentUid == article.ArticleUid))
                            article.ArticleWires.Add(wire);

                        // Interfaces
                        foreach (RefInterface interface_ in interfaces.Where((RefInterface i) => i.ComponentUid == article.ArticleUid))
                            article.ArticleInterfaces.Add(interface_);

                        // Ports
                        foreach (RefPort port in ports.Where((RefPort p) => p.ComponentUid == article.ArticleUid))
                            article.ArticlePorts.Add(port);

                        // Additional Articles
                        foreach (RefArticle additional_article in additionalArticles.Where((RefArticle aa) => aa.ComponentUid == article.ArticleUid))
                            article.ArticleAdditionalArticles.Add(additional_article);

                        // Overrides
                        foreach (RefOverride override_ in overrides.Where((RefOverride aa) => aa.ComponentUid == article.ArticleUid))
                            article.ArticleOverrides.Add(override_);
                    }

                    // Load Articles
                    List<Guid> articleUids = new List<Guid>();
                    // By this point the pass above has attached every child whose ComponentUid
                    // equals an article's uid. These uids name the entries to replace, in sheet
                    // order. Only main articles are listed, and an article uid that appears twice
                    // in the sheet is listed twice.
                    foreach (RefArticle article in articles)
                    {
                        // Each main article contributes its uid, whether it came from column A or
                        // was made fresh with NewGuid.
                        articleUids.Add(article.ArticleUid);
                    }

                    // With no main article rows, nothing is written, the page is not reloaded and
                    // no message appears. Any child rows read are discarded along with their
                    // lists.
                    if (articles.Count > 0)
                    {
                        // Convert
                        List<SqlComponent> components = new List<SqlComponent>();
                        // One SqlComponent per main article. Children travel only inside their
                        // parent's collections, filled by the linking pass.
                        foreach (RefArticle article in articles)
                        {
                            // GetSql is called after linking, so each component is built from an
                            // article that already holds its datapoints, wires, interfaces, ports,
                            // additional articles and overrides.
                            components.Add(article.GetSql());
                        }

                        // Load
                        // The delete runs before the insert so that re-imported uids replace the
                        // existing entries and do not collide with or duplicate them. Both run in
                        // one transaction, so if the insert fails the old entries stay and the
                        // catch reports the error.
                        BELDANOR.Sql.SqlService.SqlArticleDatabaseReplace(Database, articleUids, components, true);
                        // Clearing happens only after the write call returns. If the write throws,
                        // the current view stays untouched and only the error box appears.
                        aItemDefault.Children.Clear();

                        // The three loaders run only after a successful write, so they read the
                        // imported state.
                        Load_Articles();
                        Load_Descriptions();
                        Load_Components();
                    }
                }
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                // ex.ToString() shows the exception type, message and stack trace, not just the
                // message text.
                CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
            }

            // Runs after a successful import, after a No answer and after a handled error, but not
            // after the early returns. It forces a collection so the workbook and the parsed
            // lists, now unreachable, are reclaimed right away.
            GC.Collect();
            // Clears the wait cursor on the success path. After the catch it is already null, and
            // setting it again changes nothing.
            Mouse.OverrideCursor = null;
        }
        #endregion Article Import
    }
}
