/*
 * Reads the six named sheets of a workbook into in-memory tables, shows them in grids and, when
 * the window closes, offers to write them into the project database. The constructor calls Import
 * once. Import reads the sheets in a fixed order, turns each qualifying row into an Excel* object,
 * and binds the six collections to their grids only after every sheet has been read. It then sets
 * importSucceeded. That flag is what the closing handler checks before asking the user. A Yes
 * calls Save, which hands all six collections to G_Database in a single call. A failure anywhere
 * in Import leaves the flag false.
 */
using MahApps.Metro.Controls;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using System.IO;
using System.Data.SQLite;
using Spire.Xls;
using System.Collections.Generic;
using AvalonDock;

using BELDANOR.Classes;
using BELDANOR.Converters;
using BELDANOR.StyleMessageBox;

namespace BELDANOR.Pops
{
    public partial class Pop_TabelImport : MetroWindow
    {
        #region Public properties
        /// <summary>
        /// Workbook file that Import loads. It is assigned from the constructor argument before
        /// Import runs, and Import reads it only once, at LoadFromFile. Changing it afterwards
        /// reloads nothing, because the constructor is the only caller of Import shown here.
        /// </summary>
        public String path;
        
        /// <summary>
        /// Filled from the Components sheet. This initializer, like those on the next properties,
        /// is only a placeholder. Import assigns a new, empty collection to each of the six
        /// properties before reading, and the grids and Save use those new instances, so no
        /// workbook rows ever go into the ones created here.
        /// </summary>
        public ObservableCollection<ExcelComponent> Components { get; set; } = new ObservableCollection<ExcelComponent>();
        /// <summary>
        /// Filled from the Articles sheet. Rows become ExcelArticle objects with the same fields as
        /// ZArticles; the two are kept apart only by which collection they land in and by their
        /// position in the Save call.
        /// </summary>
        public ObservableCollection<ExcelArticle> HArticles { get; set; } = new ObservableCollection<ExcelArticle>();
        /// <summary>
        /// Filled from the AdditionalArticles sheet, read with exactly the same columns, start row
        /// and stop rule as the Articles sheet.
        /// </summary>
        public ObservableCollection<ExcelArticle> ZArticles { get; set; } = new ObservableCollection<ExcelArticle>();
        /// <summary>
        /// Filled from the Wires sheet; Datapoints and Interfaces below are filled from the sheets
        /// of the same names.
        /// </summary>
        public ObservableCollection<ExcelWire> Wires { get; set; } = new ObservableCollection<ExcelWire>();
        public ObservableCollection<ExcelDatapoint> Datapoints { get; set; } = new ObservableCollection<ExcelDatapoint>();
        public ObservableCollection<ExcelInterface> Interfaces { get; set; } = new ObservableCollection<ExcelInterface>();
        #endregion

        #region Private properties/variables
        /// <summary>
        /// Replaced in the constructor by the caller's list reference, so this empty list is
        /// discarded as soon as the window is built.
        /// </summary>
        private List<ProjectPage> pages = new List<ProjectPage>();

        /// <summary>
        /// Looks up user-facing texts by key, such as the error title and the import question,
        /// through ConvertInCode.
        /// </summary>
        private LanguageConverter if_languageConverter = new LanguageConverter();

        /// <summary>
        /// Gate for saving. It stays false unless Import reaches its last step after all six sheets
        /// are read, so a window whose import failed never asks to save on close.
        /// </summary>
        private bool importSucceeded = false;
        #endregion

        #region Constructor
        /// <summary>
        /// Does all reading synchronously inside construction, so the caller's new expression
        /// returns only after the grids are bound or the error message has been dismissed. _path
        /// has to name a workbook that Spire.Xls can load and that holds all six named sheets.
        /// Otherwise Import's catch shows an error, and the window is still created, only with
        /// unbound grids and nothing to save.
        /// </summary>
        public Pop_TabelImport(String _path, List<ProjectPage> _pages)
        {
            // Mouse.OverrideCursor applies to the whole application. Setting it before
            // InitializeComponent makes the wait cursor cover both loading the XAML and the
            // import.
            Mouse.OverrideCursor = Cursors.Wait;
            InitializeComponent();

            // Must be assigned before Import, which reads path when loading the workbook.
            path = _path;
            pages = _pages;

            // Has to follow InitializeComponent, because Import ends by setting ItemsSource on the
            // named grid fields, which are connected to their controls only when the XAML has been
            // loaded.
            Import();

            // Import already clears the override on both its paths; clearing it again here leaves
            // the application cursor normal whichever way Import ended.
            Mouse.OverrideCursor = null;
        }
        #endregion

        #region events
        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
 
            switch (e.Key)
            {

            }
        }

        /// <summary>
        /// Asks on every close after a complete import, whichever way the window is closed. Only
        /// Yes writes the imported rows; No closes without saving, and the close itself is never
        /// cancelled.
        /// </summary>
        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(importSucceeded && XMessageBox.Show("Import", if_languageConverter.ConvertInCode("LANG.IC.ArticleImportQ"), XMessageBoxType.ConfirmationWithYesNo) == MessageBoxResult.Yes)
            {
                // Runs inside the Closing handler, so the window stays open until Save returns.
                // Save handles its own exceptions and shows them, so even a failed save does not
                // stop the close, and the imported rows go away with the window.
                Save();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Passes every imported collection to G_Database.G.DeleteAndSaveTabel in one call. The
        /// target is the file BA-Database.xml in the XFilesProject folder under
        /// G_ProjectCache.G.Path. Any exception is caught and shown with its full text rather than
        /// rethrown, so the caller in the Closing handler carries on in both cases.
        /// </summary>
        private void Save()
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // The try wraps only the database call; building the path string and the cursor
            // changes stay outside it.
            try
            {
                // Arguments are passed in this order: Components, Datapoints, Wires, Interfaces,
                // HArticles, ZArticles, and null as the last argument. A change to
                // DeleteAndSaveTabel's parameter list has to keep this order in step. The path is
                // joined with a literal backslash, so G_ProjectCache.G.Path is expected without a
                // trailing separator; with one, the result contains a double backslash.
                G_Database.G.DeleteAndSaveTabel(G_ProjectCache.G.Path + "\\XFilesProject\\BA-Database.xml", Components, Datapoints, Wires, Interfaces, HArticles, ZArticles, null);
            }
            catch (Exception ex)
            {
                // The cursor is cleared before the message box opens, so the user does not see a
                // wait cursor over a dialog that is waiting for a click.
                Mouse.OverrideCursor = null;
                // ex.ToString() shows the exception type, message and stack trace, not just the
                // message.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
            // Runs after both success and a handled failure. In the failure case it is a second,
            // harmless clear.
            Mouse.OverrideCursor = null;
        }


        /// <summary>
        /// Fills the six collections from fixed sheets and columns, then binds the grids. Each
        /// sheet is read with the same pattern. Starting at row 3, every row's cells are read as
        /// displayed text, and the row's key columns are checked with Guid.TryParse. A row whose
        /// required parent IDs parse is added, and a missing or unparsable own ID is replaced by a
        /// new Guid. A row whose parents do not parse is skipped, and five skipped rows in a row
        /// end that sheet. No row is checked against another, so duplicate rows or IDs are all
        /// added.
        /// </summary>
        private void Import()
        {
            try
            {
                // Also set by the constructor. Repeating it here keeps the wait cursor in place
                // should Import be called from elsewhere.
                Mouse.OverrideCursor = Cursors.Wait;
                // Fresh collections on every run mean a second call would not append to rows from
                // an earlier run. The grids are bound to these new instances only at the end.
                Components = new ObservableCollection<ExcelComponent>();
                Wires = new ObservableCollection<ExcelWire>();
                Datapoints = new ObservableCollection<ExcelDatapoint>();
                HArticles = new ObservableCollection<ExcelArticle>();
                ZArticles = new ObservableCollection<ExcelArticle>();
                Interfaces = new ObservableCollection<ExcelInterface>();
                // A single workbook object serves all six sheet loops below. It is a local, so
                // nothing outside Import can reach the loaded file.
                Workbook a = new Workbook();

                // A missing, locked or unreadable file throws here and goes straight to the catch,
                // before any collection has rows.
                a.LoadFromFile(path);
                // Spire.Xls recalculates the workbook's formulas here, so cells built from
                // formulas give their computed results when DisplayedText is read below.
                a.CalculateAllValue();



                #region sheets
                #region articles
                // Zero-based offset of the current data row from the first one; it is added to
                // _artCounter to form the row number.
                int _artIndex = 0;

                // First data row read on this sheet. Rows 1 and 2 are never read.
                int _artCounter = 3;
                // Counts consecutive rows whose page or component ID does not parse. It is reset
                // to 0 by every row that is added.
                int _artErrCounter = 0;

                // Looked up by exact sheet name. If the workbook has no sheet of this name, the
                // first cell access below fails and the whole import ends in the catch, with no
                // sheet bound.
                Worksheet cs_Worksheet_HArticle = a.Worksheets["Articles"];

                // Ends the sheet after five consecutive skipped rows, so gaps of up to four
                // unusable rows are stepped over. Example: rows 3 to 6 are valid, row 7 is blank
                // and row 8 is valid. Row 7 raises the counter to 1, and row 8 resets it. If rows
                // 9 to 13 are blank, the counter reaches 5 after row 13 and the loop stops with
                // _artIndex at 11. A sixth row after such a gap is never looked at.
                while (_artErrCounter < 5)
                {
                    // Declared inside the loop, so every row starts from empty strings. A cell
                    // that yields no text therefore gives an empty field and never carries over a
                    // value from the previous row.
                    String pageID = "";
                    String componentID = "";
                    String datapointID = "";
                    String makroID = "";
                    String linkID = "";
                    String name = "";
                    String description = "";
                    String group = "";
                    String manufacturer_long = "";
                    String manufacturer_short = "";
                    String supplier = "";
                    String ean = "";
                    String orderNumber = "";
                    String unit = "";
                    String quantity = "";
                    String onSite = "";
                    String tender_short = "";
                    String tender_long = "";
                    String tender_group = "";
                    String tender_type = "";
                    String creator = "";
                    String creatorDate = "";
                    String note = "";
                    String comment = "";
                    String mark = "";
                    String file1_function = "";
                    String file1 = "";
                    String file2_function = "";
                    String file2 = "";
                    String file3_function = "";
                    String file3 = "";
                    String file4_function = "";
                    String file4 = "";
                    String fx1 = "";
                    String fx2 = "";
                    String fx3 = "";
                    String fx4 = "";
                    String fx5 = "";
                    String fx6 = "";
                    String fx7 = "";
                    String fx8 = "";
                    String fx9 = "";
                    String fx10 = "";
                    String fx11 = "";
                    String fx12 = "";
                    String fx13 = "";
                    String fx14 = "";
                    String fx15 = "";

                    // Cell addresses are column letter plus row number. With _artIndex 0 the first
                    // cell is G3, with _artIndex 7 it is G10. Each value is the text as displayed,
                    // so numbers and dates arrive formatted as the sheet shows them, not as raw
                    // values. The null check keeps the empty-string default; each cell is fetched
                    // twice, once to test and once to read.
                    if (cs_Worksheet_HArticle.Range[$"G{_artCounter + _artIndex}"].DisplayedText != null)
                        pageID = cs_Worksheet_HArticle.Range[$"G{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"H{_artCounter + _artIndex}"].DisplayedText != null)
                        componentID = cs_Worksheet_HArticle.Range[$"H{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"I{_artCounter + _artIndex}"].DisplayedText != null)
                        datapointID = cs_Worksheet_HArticle.Range[$"I{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"J{_artCounter + _artIndex}"].DisplayedText != null)
                        makroID = cs_Worksheet_HArticle.Range[$"J{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"K{_artCounter + _artIndex}"].DisplayedText != null)
                        linkID = cs_Worksheet_HArticle.Range[$"K{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"L{_artCounter + _artIndex}"].DisplayedText != null)
                        name = cs_Worksheet_HArticle.Range[$"L{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"M{_artCounter + _artIndex}"].DisplayedText != null)
                        description = cs_Worksheet_HArticle.Range[$"M{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"N{_artCounter + _artIndex}"].DisplayedText != null)
                        group = cs_Worksheet_HArticle.Range[$"N{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"O{_artCounter + _artIndex}"].DisplayedText != null)
                        manufacturer_long = cs_Worksheet_HArticle.Range[$"O{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"P{_artCounter + _artIndex}"].DisplayedText != null)
                        manufacturer_short = cs_Worksheet_HArticle.Range[$"P{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"Q{_artCounter + _artIndex}"].DisplayedText != null)
                        supplier = cs_Worksheet_HArticle.Range[$"Q{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"R{_artCounter + _artIndex}"].DisplayedText != null)
                        ean = cs_Worksheet_HArticle.Range[$"R{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"S{_artCounter + _artIndex}"].DisplayedText != null)
                        orderNumber = cs_Worksheet_HArticle.Range[$"S{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"T{_artCounter + _artIndex}"].DisplayedText != null)
                        unit = cs_Worksheet_HArticle.Range[$"T{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"U{_artCounter + _artIndex}"].DisplayedText != null)
                        quantity = cs_Worksheet_HArticle.Range[$"U{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"V{_artCounter + _artIndex}"].DisplayedText != null)
                        onSite = cs_Worksheet_HArticle.Range[$"V{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"W{_artCounter + _artIndex}"].DisplayedText != null)
                        tender_short = cs_Worksheet_HArticle.Range[$"W{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"X{_artCounter + _artIndex}"].DisplayedText != null)
                        tender_long = cs_Worksheet_HArticle.Range[$"X{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"Y{_artCounter + _artIndex}"].DisplayedText != null)
                        tender_group = cs_Worksheet_HArticle.Range[$"Y{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"Z{_artCounter + _artIndex}"].DisplayedText != null)
                        tender_type = cs_Worksheet_HArticle.Range[$"Z{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AA{_artCounter + _artIndex}"].DisplayedText != null)
                        creator = cs_Worksheet_HArticle.Range[$"AA{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AB{_artCounter + _artIndex}"].DisplayedText != null)
                        creatorDate = cs_Worksheet_HArticle.Range[$"AB{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AC{_artCounter + _artIndex}"].DisplayedText != null)
                        note = cs_Worksheet_HArticle.Range[$"AC{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AD{_artCounter + _artIndex}"].DisplayedText != null)
                        comment = cs_Worksheet_HArticle.Range[$"AD{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AE{_artCounter + _artIndex}"].DisplayedText != null)
                        mark = cs_Worksheet_HArticle.Range[$"AE{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AF{_artCounter + _artIndex}"].DisplayedText != null)
                        file1_function = cs_Worksheet_HArticle.Range[$"AF{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AG{_artCounter + _artIndex}"].DisplayedText != null)
                        file1 = cs_Worksheet_HArticle.Range[$"AG{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AH{_artCounter + _artIndex}"].DisplayedText != null)
                        file2_function = cs_Worksheet_HArticle.Range[$"AH{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AI{_artCounter + _artIndex}"].DisplayedText != null)
                        file2 = cs_Worksheet_HArticle.Range[$"AI{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AJ{_artCounter + _artIndex}"].DisplayedText != null)
                        file3_function = cs_Worksheet_HArticle.Range[$"AJ{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AK{_artCounter + _artIndex}"].DisplayedText != null)
                        file3 = cs_Worksheet_HArticle.Range[$"AK{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AL{_artCounter + _artIndex}"].DisplayedText != null)
                        file4_function = cs_Worksheet_HArticle.Range[$"AL{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AM{_artCounter + _artIndex}"].DisplayedText != null)
                        file4 = cs_Worksheet_HArticle.Range[$"AM{_artCounter + _artIndex}"].DisplayedText;

                    // The fifteen FX fields come from columns AO to BC. Column AN, between AM and
                    // AO, is not read for any field.
                    if (cs_Worksheet_HArticle.Range[$"AO{_artCounter + _artIndex}"].DisplayedText != null)
                        fx1 = cs_Worksheet_HArticle.Range[$"AO{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AP{_artCounter + _artIndex}"].DisplayedText != null)
                        fx2 = cs_Worksheet_HArticle.Range[$"AP{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AQ{_artCounter + _artIndex}"].DisplayedText != null)
                        fx3 = cs_Worksheet_HArticle.Range[$"AQ{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AR{_artCounter + _artIndex}"].DisplayedText != null)
                        fx4 = cs_Worksheet_HArticle.Range[$"AR{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AS{_artCounter + _artIndex}"].DisplayedText != null)
                        fx5 = cs_Worksheet_HArticle.Range[$"AS{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AT{_artCounter + _artIndex}"].DisplayedText != null)
                        fx6 = cs_Worksheet_HArticle.Range[$"AT{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AU{_artCounter + _artIndex}"].DisplayedText != null)
                        fx7 = cs_Worksheet_HArticle.Range[$"AU{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AV{_artCounter + _artIndex}"].DisplayedText != null)
                        fx8 = cs_Worksheet_HArticle.Range[$"AV{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AW{_artCounter + _artIndex}"].DisplayedText != null)
                        fx9 = cs_Worksheet_HArticle.Range[$"AW{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AX{_artCounter + _artIndex}"].DisplayedText != null)
                        fx10 = cs_Worksheet_HArticle.Range[$"AX{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AY{_artCounter + _artIndex}"].DisplayedText != null)
                        fx11 = cs_Worksheet_HArticle.Range[$"AY{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"AZ{_artCounter + _artIndex}"].DisplayedText != null)
                        fx12 = cs_Worksheet_HArticle.Range[$"AZ{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"BA{_artCounter + _artIndex}"].DisplayedText != null)
                        fx13 = cs_Worksheet_HArticle.Range[$"BA{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"BB{_artCounter + _artIndex}"].DisplayedText != null)
                        fx14 = cs_Worksheet_HArticle.Range[$"BB{_artCounter + _artIndex}"].DisplayedText;

                    if (cs_Worksheet_HArticle.Range[$"BC{_artCounter + _artIndex}"].DisplayedText != null)
                        fx15 = cs_Worksheet_HArticle.Range[$"BC{_artCounter + _artIndex}"].DisplayedText;

                    // Guid.TryParse accepts the usual textual forms, for example with or without
                    // hyphens or wrapped in braces. An empty string fails. The original cell text,
                    // not a normalized GUID, is what gets stored in the article. The out value is
                    // discarded.
                    bool isValidPageGuid = Guid.TryParse(pageID, out _);
                    bool isValidComponentGuid = Guid.TryParse(componentID, out _);
                    bool isValidArticleGuid = Guid.TryParse(datapointID, out _);

                    // An article row is kept only if both its page ID and its component ID parse.
                    // A row that fails either test is dropped whole, even if every other cell is
                    // filled, and it counts towards the five-row stop.
                    if (isValidPageGuid && isValidComponentGuid)
                    {
                        // The article's own ID is the only one that may be missing. It decides
                        // just whether the sheet's value is kept or a new one is made.
                        if(isValidArticleGuid)
                        {
                            // OnSite becomes true only when the displayed text is exactly "TRUE".
                            // Any other text, including "true" in lower case or an empty cell,
                            // gives false. Editor and EditorDate are always set to empty strings,
                            // whatever the sheet holds.
                            HArticles.Add(new ExcelArticle()
                            {
                                PageID = pageID,
                                ComponentID = componentID,
                                ArticleID = datapointID,
                                MakroID = makroID,
                                LinkID = linkID,
                                Name = name,
                                Description = description,
                                Group = group,
                                Manufacturer_Long = manufacturer_long,
                                Manufacturer_Short = manufacturer_short,
                                Supplier = supplier,
                                EAN = ean,
                                OrderNumber = orderNumber,
                                Unit = unit,
                                Quantity = quantity,
                                OnSite = onSite == "TRUE" ? true : false,
                                Tender_Short = tender_short,
                                Tender_Long = tender_long,
                                Tender_Group = tender_group,
                                Tender_Type = tender_type,
                                Creator = creator,
                                CreatorDate = creatorDate,
                                Note = note,
                                Comment = comment,
                                Mark = mark,
                                File_Function_1 = file1_function,
                                File_Path_1 = file1,
                                File_Function_2 = file2_function,
                                File_Path_2 = file2,
                                File_Function_3 = file3_function,
                                File_Path_3 = file3,
                                File_Function_4 = file4_function,
                                File_Path_4 = file4,
                                FX1 = fx1,
                                FX2 = fx2,
                                FX3 = fx3,
                                FX4 = fx4,
                                FX5 = fx5,
                                FX6 = fx6,
                                FX7 = fx7,
                                FX8 = fx8,
                                FX9 = fx9,
                                FX10 = fx10,
                                FX11 = fx11,
                                FX12 = fx12,
                                FX13 = fx13,
                                FX14 = fx14,
                                FX15 = fx15,
                                Editor = "",
                                EditorDate = ""
                            });
                            // A kept row ends any run of skipped rows, so the stop rule only
                            // counts rows that follow each other directly.
                            _artErrCounter = 0;
                        }
                        else
                        {
                            // Built the same way as the branch above, except for ArticleID. A new
                            // GUID is created here and is not written back to the workbook, so
                            // importing the same file twice gives such a row a different ID each
                            // time.
                            ExcelArticle excelArticle = new ExcelArticle()
                            {
                                PageID = pageID,
                                ComponentID = componentID,
                                ArticleID = Guid.NewGuid().ToString(),
                                MakroID = makroID,
                                LinkID = linkID,
                                Name = name,
                                Description = description,
                                Group = group,
                                Manufacturer_Long = manufacturer_long,
                                Manufacturer_Short = manufacturer_short,
                                Supplier = supplier,
                                EAN = ean,
                                OrderNumber = orderNumber,
                                Unit = unit,
                                Quantity = quantity,
                                OnSite = onSite == "TRUE" ? true : false,
                                Tender_Short = tender_short,
                                Tender_Long = tender_long,
                                Tender_Group = tender_group,
                                Tender_Type = tender_type,
                                Creator = creator,
                                CreatorDate = creatorDate,
                                Note = note,
                                Comment = comment,
                                Mark = mark,
                                File_Function_1 = file1_function,
                                File_Path_1 = file1,
                                File_Function_2 = file2_function,
                                File_Path_2 = file2,
                                File_Function_3 = file3_function,
                                File_Path_3 = file3,
                                File_Function_4 = file4_function,
                                File_Path_4 = file4,
                                FX1 = fx1,
                                FX2 = fx2,
                                FX3 = fx3,
                                FX4 = fx4,
                                FX5 = fx5,
                                FX6 = fx6,
                                FX7 = fx7,
                                FX8 = fx8,
                                FX9 = fx9,
                                FX10 = fx10,
                                FX11 = fx11,
                                FX12 = fx12,
                                FX13 = fx13,
                                FX14 = fx14,
                                FX15 = fx15,
                                Editor = "",
                                EditorDate = ""
                            };
                            HArticles.Add(excelArticle);
                            _artErrCounter = 0;
                        }
                    }
                    else
                    {
                        // Only rows with an unusable page or component ID reach this; blank rows
                        // past the data count the same way.
                        _artErrCounter += 1;
                    }

                    // Advances on every pass, kept or skipped, so each row is visited exactly
                    // once.
                    _artIndex += 1;
                }
                #endregion
                #region additionalarticles
                // Same start row and five-row stop rule as the Articles sheet, with separate
                // counters so that sheet's state does not carry over.
                int _additionalArticlesIndex = 0;

                int _additionalArticlesCounter = 3;
                int _additionalArticlesErrCounter = 0;

                // Same lookup rule as the Articles sheet: a missing sheet of this exact name ends
                // the whole import in the catch.
                Worksheet cs_Worksheet_ZArticle = a.Worksheets["AdditionalArticles"];

                // Same stop rule as the Articles loop: five consecutive rows without parsable page
                // and component IDs end this sheet.
                while (_additionalArticlesErrCounter < 5)
                {
                    String pageID = "";
                    String componentID = "";
                    String datapointID = "";
                    String makroID = "";
                    String linkID = "";
                    String name = "";
                    String description = "";
                    String group = "";
                    String manufacturer_long = "";
                    String manufacturer_short = "";
                    String supplier = "";
                    String ean = "";
                    String orderNumber = "";
                    String unit = "";
                    String quantity = "";
                    String onSite = "";
                    String tender_short = "";
                    String tender_long = "";
                    String tender_group = "";
                    String tender_type = "";
                    String creator = "";
                    String creatorDate = "";
                    String note = "";
                    String comment = "";
                    String mark = "";
                    String file1_function = "";
                    String file1 = "";
                    String file2_function = "";
                    String file2 = "";
                    String file3_function = "";
                    String file3 = "";
                    String file4_function = "";
                    String file4 = "";
                    String fx1 = "";
                    String fx2 = "";
                    String fx3 = "";
                    String fx4 = "";
                    String fx5 = "";
                    String fx6 = "";
                    String fx7 = "";
                    String fx8 = "";
                    String fx9 = "";
                    String fx10 = "";
                    String fx11 = "";
                    String fx12 = "";
                    String fx13 = "";
                    String fx14 = "";
                    String fx15 = "";

                    // Reads the same columns as the Articles sheet, G to AM and AO to BC, into the
                    // same field names, so both sheets have to share one column layout.
                    if (cs_Worksheet_ZArticle.Range[$"G{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        pageID = cs_Worksheet_ZArticle.Range[$"G{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"H{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        componentID = cs_Worksheet_ZArticle.Range[$"H{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"I{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        datapointID = cs_Worksheet_ZArticle.Range[$"I{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"J{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        makroID = cs_Worksheet_ZArticle.Range[$"J{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"K{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        linkID = cs_Worksheet_ZArticle.Range[$"K{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"L{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        name = cs_Worksheet_ZArticle.Range[$"L{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"M{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        description = cs_Worksheet_ZArticle.Range[$"M{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"N{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        group = cs_Worksheet_ZArticle.Range[$"N{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"O{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        manufacturer_long = cs_Worksheet_ZArticle.Range[$"O{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"P{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        manufacturer_short= cs_Worksheet_ZArticle.Range[$"P{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"Q{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        supplier= cs_Worksheet_ZArticle.Range[$"Q{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"R{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        ean = cs_Worksheet_ZArticle.Range[$"R{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"S{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        orderNumber= cs_Worksheet_ZArticle.Range[$"S{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;
                   
                    if (cs_Worksheet_ZArticle.Range[$"T{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        unit= cs_Worksheet_ZArticle.Range[$"T{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"U{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        quantity = cs_Worksheet_ZArticle.Range[$"U{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"V{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        onSite = cs_Worksheet_ZArticle.Range[$"V{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"W{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        tender_short = cs_Worksheet_ZArticle.Range[$"W{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"X{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        tender_long = cs_Worksheet_ZArticle.Range[$"X{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"Y{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        tender_group = cs_Worksheet_ZArticle.Range[$"Y{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"Z{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        tender_type = cs_Worksheet_ZArticle.Range[$"Z{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AA{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        creator = cs_Worksheet_ZArticle.Range[$"AA{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AB{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        creatorDate = cs_Worksheet_ZArticle.Range[$"AB{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AC{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        note = cs_Worksheet_ZArticle.Range[$"AC{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AD{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        comment = cs_Worksheet_ZArticle.Range[$"AD{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AE{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        mark = cs_Worksheet_ZArticle.Range[$"AE{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AF{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        file1_function = cs_Worksheet_ZArticle.Range[$"AF{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AG{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        file1 = cs_Worksheet_ZArticle.Range[$"AG{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AH{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        file2_function = cs_Worksheet_ZArticle.Range[$"AH{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AI{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        file2 = cs_Worksheet_ZArticle.Range[$"AI{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AJ{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        file3_function = cs_Worksheet_ZArticle.Range[$"AJ{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AK{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        file3 = cs_Worksheet_ZArticle.Range[$"AK{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AL{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        file4_function = cs_Worksheet_ZArticle.Range[$"AL{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AM{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        file4 = cs_Worksheet_ZArticle.Range[$"AM{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AO{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        fx1 = cs_Worksheet_ZArticle.Range[$"AO{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AP{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        fx2 = cs_Worksheet_ZArticle.Range[$"AP{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AQ{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        fx3 = cs_Worksheet_ZArticle.Range[$"AQ{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AR{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        fx4 = cs_Worksheet_ZArticle.Range[$"AR{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AS{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        fx5 = cs_Worksheet_ZArticle.Range[$"AS{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AT{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        fx6 = cs_Worksheet_ZArticle.Range[$"AT{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AU{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        fx7 = cs_Worksheet_ZArticle.Range[$"AU{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AV{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        fx8 = cs_Worksheet_ZArticle.Range[$"AV{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AW{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        fx9 = cs_Worksheet_ZArticle.Range[$"AW{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AX{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        fx10 = cs_Worksheet_ZArticle.Range[$"AX{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AY{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        fx11 = cs_Worksheet_ZArticle.Range[$"AY{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"AZ{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        fx12 = cs_Worksheet_ZArticle.Range[$"AZ{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"BA{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        fx13 = cs_Worksheet_ZArticle.Range[$"BA{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"BB{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        fx14 = cs_Worksheet_ZArticle.Range[$"BB{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    if (cs_Worksheet_ZArticle.Range[$"BC{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText != null)
                        fx15 = cs_Worksheet_ZArticle.Range[$"BC{_additionalArticlesCounter + _additionalArticlesIndex}"].DisplayedText;

                    // Same checks as for the Articles sheet. The own ID is still read into the
                    // variable named datapointID, which ends up in ArticleID.
                    bool isValidPageGuid = Guid.TryParse(pageID, out _);
                    bool isValidComponentGuid = Guid.TryParse(componentID, out _);
                    bool isValidArticleGuid = Guid.TryParse(datapointID, out _);

                    // Page and component IDs are required here too; failing either skips the row
                    // and counts towards the stop.
                    if (isValidPageGuid && isValidComponentGuid)
                    {
                        if(isValidArticleGuid)
                        {
                            ZArticles.Add(new ExcelArticle()
                            {
                                PageID = pageID,
                                ComponentID = componentID,
                                ArticleID = datapointID,
                                MakroID = makroID,
                                LinkID = linkID,
                                Name = name,
                                Description = description,
                                Group = group,
                                Manufacturer_Long = manufacturer_long,
                                Manufacturer_Short = manufacturer_short,
                                Supplier = supplier,
                                EAN = ean,
                                OrderNumber = orderNumber,
                                Unit = unit,
                                Quantity = quantity,
                                OnSite = onSite == "TRUE" ? true : false,
                                Tender_Short = tender_short,
                                Tender_Long = tender_long,
                                Tender_Group = tender_group,
                                Tender_Type = tender_type,
                                Creator = creator,
                                CreatorDate = creatorDate,
                                Note = note,
                                Comment = comment,
                                Mark = mark,
                                File_Function_1 = file1_function,
                                File_Path_1 = file1,
                                File_Function_2 = file2_function,
                                File_Path_2 = file2,
                                File_Function_3 = file3_function,
                                File_Path_3 = file3,
                                File_Function_4 = file4_function,
                                File_Path_4 = file4,
                                FX1 = fx1,
                                FX2 = fx2,
                                FX3 = fx3,
                                FX4 = fx4,
                                FX5 = fx5,
                                FX6 = fx6,
                                FX7 = fx7,
                                FX8 = fx8,
                                FX9 = fx9,
                                FX10 = fx10,
                                FX11 = fx11,
                                FX12 = fx12,
                                FX13 = fx13,
                                FX14 = fx14,
                                FX15 = fx15,
                                Editor = "",
                                EditorDate = ""
                            });
                            _additionalArticlesErrCounter = 0;
                        }
                        else
                        {
                            // A new GUID replaces a missing or unparsable article ID, as on the
                            // Articles sheet. It exists only in memory until saved.
                            ZArticles.Add(new ExcelArticle()
                            {
                                PageID = pageID,
                                ComponentID = componentID,
                                ArticleID = Guid.NewGuid().ToString(),
                                MakroID = makroID,
                                LinkID = linkID,
                                Name = name,
                                Description = description,
                                Group = group,
                                Manufacturer_Long = manufacturer_long,
                                Manufacturer_Short = manufacturer_short,
                                Supplier = supplier,
                                EAN = ean,
                                OrderNumber = orderNumber,
                                Unit = unit,
                                Quantity = quantity,
                                OnSite = onSite == "TRUE" ? true : false,
                                Tender_Short = tender_short,
                                Tender_Long = tender_long,
                                Tender_Group = tender_group,
                                Tender_Type = tender_type,
                                Creator = creator,
                                CreatorDate = creatorDate,
                                Note = note,
                                Comment = comment,
                                Mark = mark,
                                File_Function_1 = file1_function,
                                File_Path_1 = file1,
                                File_Function_2 = file2_function,
                                File_Path_2 = file2,
                                File_Function_3 = file3_function,
                                File_Path_3 = file3,
                                File_Function_4 = file4_function,
                                File_Path_4 = file4,
                                FX1 = fx1,
                                FX2 = fx2,
                                FX3 = fx3,
                                FX4 = fx4,
                                FX5 = fx5,
                                FX6 = fx6,
                                FX7 = fx7,
                                FX8 = fx8,
                                FX9 = fx9,
                                FX10 = fx10,
                                FX11 = fx11,
                                FX12 = fx12,
                                FX13 = fx13,
                                FX14 = fx14,
                                FX15 = fx15,
                                Editor = "",
                                EditorDate = ""
                            });
                            _additionalArticlesErrCounter = 0;
                        }
                    }
                    else
                    {
                        // Counts a skipped row. Five in a row end the AdditionalArticles sheet.
                        _additionalArticlesErrCounter += 1;
                    }

                    _additionalArticlesIndex += 1;
                }
                #endregion
                #region datapoints
                // Datapoints follow the same row walk, starting at row 3 and stopping after five
                // consecutive skipped rows.
                int _dataPointIndex = 0;

                int _dataPointCounter = 3;
                int _dataPointErrCounter = 0;

                // A missing Datapoints sheet fails at the first cell read below, after both
                // article collections were already filled; the import then ends in the catch, and
                // nothing is bound.
                Worksheet cs_Worksheet_Datapoints = a.Worksheets["Datapoints"];

                // Stop rule identical to the article sheets, with this sheet's own counter.
                while (_dataPointErrCounter < 5)
                {
                    // Fresh empty defaults per row, as in the article loops.
                    String pageID = "";
                    String componentID = "";
                    String datapointID = "";
                    String makroID = "";

                    String key = "";
                    String counter = "";
                    String type = "";
                    String communication = "";
                    String function = "";
                    String functionShort = "";
                    String functionLong = "";
                    String lvb = "";
                    String signal = "";
                    String function_source = "";
                    String function_name = "";
                    String function_note = "";
                    String note = "";
                    String comment = "";
                    String mark = "";
                    String hidden = "";
                    String option = "";


                    if (cs_Worksheet_Datapoints.Range[$"I{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        pageID = cs_Worksheet_Datapoints.Range[$"I{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"J{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        componentID = cs_Worksheet_Datapoints.Range[$"J{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"K{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        datapointID = cs_Worksheet_Datapoints.Range[$"K{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"L{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        makroID = cs_Worksheet_Datapoints.Range[$"L{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"M{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        key = cs_Worksheet_Datapoints.Range[$"M{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"N{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        counter = cs_Worksheet_Datapoints.Range[$"N{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"O{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        type = cs_Worksheet_Datapoints.Range[$"O{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"P{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        communication = cs_Worksheet_Datapoints.Range[$"P{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"Q{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        function = cs_Worksheet_Datapoints.Range[$"Q{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"R{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        functionShort = cs_Worksheet_Datapoints.Range[$"R{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"S{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        functionLong = cs_Worksheet_Datapoints.Range[$"S{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"T{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        lvb = cs_Worksheet_Datapoints.Range[$"T{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"U{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        signal = cs_Worksheet_Datapoints.Range[$"U{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"V{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        function_source = cs_Worksheet_Datapoints.Range[$"V{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"W{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        function_name = cs_Worksheet_Datapoints.Range[$"W{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"X{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        function_note = cs_Worksheet_Datapoints.Range[$"X{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"Y{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        note = cs_Worksheet_Datapoints.Range[$"Y{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"Z{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        comment = cs_Worksheet_Datapoints.Range[$"Z{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"AA{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        mark = cs_Worksheet_Datapoints.Range[$"AA{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    // Hidden is read as text here and turned into a boolean below: only the exact
                    // text "TRUE" gives true.
                    if (cs_Worksheet_Datapoints.Range[$"AB{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        hidden = cs_Worksheet_Datapoints.Range[$"AB{_dataPointCounter + _dataPointIndex}"].DisplayedText;

                    if (cs_Worksheet_Datapoints.Range[$"AC{_dataPointCounter + _dataPointIndex}"].DisplayedText != null)
                        option = cs_Worksheet_Datapoints.Range[$"AC{_dataPointCounter + _dataPointIndex}"].DisplayedText;


                    // The datapoint's own ID is checked separately, because only page and
                    // component IDs decide whether the row is kept.
                    bool isValidPageGuid = Guid.TryParse(pageID, out _);
                    bool isValidComponentGuid = Guid.TryParse(componentID, out _);
                    bool isValidDataPointGuid = Guid.TryParse(datapointID, out _);

                    // Rows without a parsable page and component ID are skipped and counted
                    // towards the stop.
                    if (isValidPageGuid && isValidComponentGuid)
                    {
                        if (isValidDataPointGuid)
                        {
                            Datapoints.Add(new ExcelDatapoint()
                            {
                                PageID = pageID,
                                ComponentID = componentID,
                                DatapointID = datapointID,
                                MakroID = makroID,

                                Key = key,
                                Counter = counter,
                                Type = type,
                                Communication = communication,
                                Function = function,
                                FunctionShort = functionShort,
                                FunctionLong = functionLong,
                                LVB = lvb,
                                Signal = signal,
                                Function_Source = function_source,
                                Function_Name = function_name,
                                Function_Note = function_note,
                                Note = note,
                                Comment = comment,
                                Mark = mark,
                                Hidden = hidden == "TRUE" ? true : false,
                                Option = option
                            });
                            _dataPointErrCounter = 0;
                        }
                        else
                        {
                            // Same fields as the branch above, but with a new GUID for
                            // DatapointID. It changes on every import of the same file.
                            ExcelDatapoint excelDatapoint = new ExcelDatapoint()
                            {
                                PageID = pageID,
                                ComponentID = componentID,
                                DatapointID = Guid.NewGuid().ToString(),
                                MakroID = makroID,

                                Key = key,
                                Counter = counter,
                                Type = type,
                                Communication = communication,
                                Function = function,
                                FunctionShort = functionShort,
                                FunctionLong = functionLong,
                                LVB = lvb,
                                Signal = signal,
                                Function_Source = function_source,
                                Function_Name = function_name,
                                Function_Note = function_note,
                                Note = note,
                                Comment = comment,
                                Mark = mark,
                                Hidden = hidden == "TRUE" ? true : false,
                                Option = option
                            };
                            Datapoints.Add(excelDatapoint);
                            _dataPointErrCounter = 0;
                        }
                    }
                    else
                    {
                        _dataPointErrCounter += 1;
                    }

                    _dataPointIndex += 1;
                }
                #endregion
                #region wires
                // Wires use the same row walk: start at row 3 and stop after five consecutive
                // skipped rows.
                int _wireIndex = 0;

                int _wireCounter = 3;
                int _wireErrCounter = 0;

                // Read by exact sheet name. A missing sheet ends the import in the catch, after
                // the article and datapoint collections were already filled.
                Worksheet cs_Worksheet_Wires = a.Worksheets["Wires"];

                // Same five-row stop rule, counted per sheet.
                while (_wireErrCounter < 5)
                {
                    String pageID = "";
                    String componentID = "";
                    String wireID = "";
                    String makroID = "";
                    String key = "";
                    String counter = "";
                    String function = "";
                    String type = "";
                    String gauge = "";
                    String startpoint = "";
                    String consumer = "";
                    String voltage = "";
                    String current = "";
                    String power = "";
                    String distance = "";
                    String mark = "";
                    String connectionPoint = "";
                    String note = "";
                    String comment = "";

                    if (cs_Worksheet_Wires.Range[$"H{_wireCounter + _wireIndex}"].DisplayedText != null)
                        pageID = cs_Worksheet_Wires.Range[$"H{_wireCounter + _wireIndex}"].DisplayedText;

                    if (cs_Worksheet_Wires.Range[$"I{_wireCounter + _wireIndex}"].DisplayedText != null)
                        componentID = cs_Worksheet_Wires.Range[$"I{_wireCounter + _wireIndex}"].DisplayedText;

                    if (cs_Worksheet_Wires.Range[$"J{_wireCounter + _wireIndex}"].DisplayedText != null)
                        wireID = cs_Worksheet_Wires.Range[$"J{_wireCounter + _wireIndex}"].DisplayedText;

                    if (cs_Worksheet_Wires.Range[$"K{_wireCounter + _wireIndex}"].DisplayedText != null)
                        makroID = cs_Worksheet_Wires.Range[$"K{_wireCounter + _wireIndex}"].DisplayedText;

                    if (cs_Worksheet_Wires.Range[$"L{_wireCounter + _wireIndex}"].DisplayedText != null)
                        key = cs_Worksheet_Wires.Range[$"L{_wireCounter + _wireIndex}"].DisplayedText;

                    if (cs_Worksheet_Wires.Range[$"M{_wireCounter + _wireIndex}"].DisplayedText != null)
                        counter = cs_Worksheet_Wires.Range[$"M{_wireCounter + _wireIndex}"].DisplayedText;

                    if (cs_Worksheet_Wires.Range[$"N{_wireCounter + _wireIndex}"].DisplayedText != null)
                        function = cs_Worksheet_Wires.Range[$"N{_wireCounter + _wireIndex}"].DisplayedText;

                    if (cs_Worksheet_Wires.Range[$"O{_wireCounter + _wireIndex}"].DisplayedText != null)
                        type = cs_Worksheet_Wires.Range[$"O{_wireCounter + _wireIndex}"].DisplayedText;

                    if (cs_Worksheet_Wires.Range[$"P{_wireCounter + _wireIndex}"].DisplayedText != null)
                        gauge = cs_Worksheet_Wires.Range[$"P{_wireCounter + _wireIndex}"].DisplayedText;

                    if (cs_Worksheet_Wires.Range[$"Q{_wireCounter + _wireIndex}"].DisplayedText != null)
                        startpoint = cs_Worksheet_Wires.Range[$"Q{_wireCounter + _wireIndex}"].DisplayedText;

                    // Column R feeds Consumer, which becomes a boolean below: true only for the
                    // exact displayed text "TRUE", false for anything else, including an empty
                    // cell.
                    if (cs_Worksheet_Wires.Range[$"R{_wireCounter + _wireIndex}"].DisplayedText != null)
                        consumer = cs_Worksheet_Wires.Range[$"R{_wireCounter + _wireIndex}"].DisplayedText;

                    if (cs_Worksheet_Wires.Range[$"S{_wireCounter + _wireIndex}"].DisplayedText != null)
                        voltage = cs_Worksheet_Wires.Range[$"S{_wireCounter + _wireIndex}"].DisplayedText;

                    if (cs_Worksheet_Wires.Range[$"T{_wireCounter + _wireIndex}"].DisplayedText != null)
                        current = cs_Worksheet_Wires.Range[$"T{_wireCounter + _wireIndex}"].DisplayedText;

                    if (cs_Worksheet_Wires.Range[$"U{_wireCounter + _wireIndex}"].DisplayedText != null)
                        power = cs_Worksheet_Wires.Range[$"U{_wireCounter + _wireIndex}"].DisplayedText;

                    if (cs_Worksheet_Wires.Range[$"V{_wireCounter + _wireIndex}"].DisplayedText != null)
                        distance = cs_Worksheet_Wires.Range[$"V{_wireCounter + _wireIndex}"].DisplayedText;

                    if (cs_Worksheet_Wires.Range[$"W{_wireCounter + _wireIndex}"].DisplayedText != null)
                        mark = cs_Worksheet_Wires.Range[$"W{_wireCounter + _wireIndex}"].DisplayedText;

                    if (cs_Worksheet_Wires.Range[$"X{_wireCounter + _wireIndex}"].DisplayedText != null)
                        connectionPoint = cs_Worksheet_Wires.Range[$"X{_wireCounter + _wireIndex}"].DisplayedText;

                    if (cs_Worksheet_Wires.Range[$"Y{_wireCounter + _wireIndex}"].DisplayedText != null)
                        note = cs_Worksheet_Wires.Range[$"Y{_wireCounter + _wireIndex}"].DisplayedText;

                    if (cs_Worksheet_Wires.Range[$"Z{_wireCounter + _wireIndex}"].DisplayedText != null)
                        comment = cs_Worksheet_Wires.Range[$"Z{_wireCounter + _wireIndex}"].DisplayedText;

                    // Same pattern: the page and component IDs decide whether the row is kept, and
                    // the wire ID decides only whether a new one is generated.
                    bool isValidPageGuid = Guid.TryParse(pageID, out _);
                    bool isValidComponentGuid = Guid.TryParse(componentID, out _);
                    bool isValidWireGuid = Guid.TryParse(wireID, out _);

                    if (isValidPageGuid && isValidComponentGuid)
                    {
                        if (isValidWireGuid)
                        {
                            Wires.Add(new ExcelWire()
                            {
                                PageID= pageID,
                                ComponentID = componentID,
                                WireID = wireID,
                                MakroID = makroID,
                                Key= key,
                                Counter = counter,
                                Function = function,
                                Type = type,
                                Gauge = gauge,
                                Startpoint = startpoint,
                                Consumer = consumer == "TRUE" ? true : false,
                                Voltage = voltage,
                                Current = current,
                                Power = power,
                                Distance = distance,
                                Mark = mark,
                                ConnectionPoints = connectionPoint,
                                Note = note,
                                Comment = comment
                            });

                            _wireErrCounter = 0;
                        }
                        else
                        {
                            // The only difference from the branch above is the new WireID GUID for
                            // rows whose J cell does not parse.
                            ExcelWire excelWire = new ExcelWire()
                            {
                                PageID = pageID,
                                ComponentID = componentID,
                                WireID = Guid.NewGuid().ToString(),
                                MakroID = makroID,
                                Key = key,
                                Counter = counter,
                                Function = function,
                                Type = type,
                                Gauge = gauge,
                                Startpoint = startpoint,
                                Consumer = consumer == "TRUE" ? true : false,
                                Voltage = voltage,
                                Current = current,
                                Power = power,
                                Distance = distance,
                                Mark = mark,
                                ConnectionPoints = connectionPoint,
                                Note = note,
                                Comment = comment
                            };
                            Wires.Add(excelWire);
                            _wireErrCounter = 0;
                        }

                    }
                    else
                    {
                        _wireErrCounter += 1;
                    }

                    _wireIndex += 1;
                }
                #endregion
                #region components
                // Components use the same row start and stop rule, but a different test for
                // keeping a row, as shown below.
                int _componentIndex = 0;

                int _componentCounter = 3;
                int _componentErrCounter = 0;

                // A missing Components sheet ends the import in the catch at the first cell read.
                Worksheet cs_Worksheet_Components = a.Worksheets["Components"];

                // Five consecutive rows without a parsable page ID end this sheet; component ID
                // plays no part in the stop.
                while (_componentErrCounter < 5)
                {
                    String pageID = "";
                    String componentID = "";
                    String makroID = "";
                    String key = "";
                    String counter = "";
                    String function = "";
                    String installation = "";
                    String functionPlace = "";
                    String technicalSpecification = "";
                    String engraved = "";
                    String symbol = "";
                    String level = "";
                    String room = "";
                    String segment = "";
                    String localSystemKey = "";
                    String localSystemName = "";
                    String localSystemDescription = "";
                    String busDevice = "";
                    String busAddress = "";
                    String mark = "";

                    // Component columns run from F to Y. Page ID is in F, the component's own ID
                    // in G and MakroID in H.
                    if (cs_Worksheet_Components.Range[$"F{_componentCounter + _componentIndex}"].DisplayedText != null)
                        pageID = cs_Worksheet_Components.Range[$"F{_componentCounter + _componentIndex}"].DisplayedText;

                    if (cs_Worksheet_Components.Range[$"G{_componentCounter + _componentIndex}"].DisplayedText != null)
                        componentID = cs_Worksheet_Components.Range[$"G{_componentCounter + _componentIndex}"].DisplayedText;

                    if (cs_Worksheet_Components.Range[$"H{_componentCounter + _componentIndex}"].DisplayedText != null)
                        makroID = cs_Worksheet_Components.Range[$"H{_componentCounter + _componentIndex}"].DisplayedText;

                    if (cs_Worksheet_Components.Range[$"I{_componentCounter + _componentIndex}"].DisplayedText != null)
                        key = cs_Worksheet_Components.Range[$"I{_componentCounter + _componentIndex}"].DisplayedText;

                    if (cs_Worksheet_Components.Range[$"J{_componentCounter + _componentIndex}"].DisplayedText != null)
                        counter = cs_Worksheet_Components.Range[$"J{_componentCounter + _componentIndex}"].DisplayedText;

                    if (cs_Worksheet_Components.Range[$"K{_componentCounter + _componentIndex}"].DisplayedText != null)
                        function = cs_Worksheet_Components.Range[$"K{_componentCounter + _componentIndex}"].DisplayedText;

                    if (cs_Worksheet_Components.Range[$"L{_componentCounter + _componentIndex}"].DisplayedText != null)
                        installation = cs_Worksheet_Components.Range[$"L{_componentCounter + _componentIndex}"].DisplayedText;

                    if (cs_Worksheet_Components.Range[$"M{_componentCounter + _componentIndex}"].DisplayedText != null)
                        functionPlace = cs_Worksheet_Components.Range[$"M{_componentCounter + _componentIndex}"].DisplayedText;

                    if (cs_Worksheet_Components.Range[$"N{_componentCounter + _componentIndex}"].DisplayedText != null)
                        technicalSpecification = cs_Worksheet_Components.Range[$"N{_componentCounter + _componentIndex}"].DisplayedText;

                    if (cs_Worksheet_Components.Range[$"O{_componentCounter + _componentIndex}"].DisplayedText != null)
                        engraved = cs_Worksheet_Components.Range[$"O{_componentCounter + _componentIndex}"].DisplayedText;

                    if (cs_Worksheet_Components.Range[$"P{_componentCounter + _componentIndex}"].DisplayedText != null)
                        symbol = cs_Worksheet_Components.Range[$"P{_componentCounter + _componentIndex}"].DisplayedText;

                    if (cs_Worksheet_Components.Range[$"Q{_componentCounter + _componentIndex}"].DisplayedText != null)
                        level = cs_Worksheet_Components.Range[$"Q{_componentCounter + _componentIndex}"].DisplayedText;

                    if (cs_Worksheet_Components.Range[$"R{_componentCounter + _componentIndex}"].DisplayedText != null)
                        room = cs_Worksheet_Components.Range[$"R{_componentCounter + _componentIndex}"].DisplayedText;

                    if (cs_Worksheet_Components.Range[$"S{_componentCounter + _componentIndex}"].DisplayedText != null)
                        segment = cs_Worksheet_Components.Range[$"S{_componentCounter + _componentIndex}"].DisplayedText;

                    if (cs_Worksheet_Components.Range[$"T{_componentCounter + _componentIndex}"].DisplayedText != null)
                        localSystemKey = cs_Worksheet_Components.Range[$"T{_componentCounter + _componentIndex}"].DisplayedText;

                    if (cs_Worksheet_Components.Range[$"U{_componentCounter + _componentIndex}"].DisplayedText != null)
                        localSystemName = cs_Worksheet_Components.Range[$"U{_componentCounter + _componentIndex}"].DisplayedText;

                    if (cs_Worksheet_Components.Range[$"V{_componentCounter + _componentIndex}"].DisplayedText != null)
                        localSystemDescription = cs_Worksheet_Components.Range[$"V{_componentCounter + _componentIndex}"].DisplayedText;

                    // BusDevice is turned into a boolean below by exact comparison with "TRUE";
                    // any other text gives false.
                    if (cs_Worksheet_Components.Range[$"W{_componentCounter + _componentIndex}"].DisplayedText != null)
                        busDevice = cs_Worksheet_Components.Range[$"W{_componentCounter + _componentIndex}"].DisplayedText;

                    if (cs_Worksheet_Components.Range[$"X{_componentCounter + _componentIndex}"].DisplayedText != null)
                        busAddress = cs_Worksheet_Components.Range[$"X{_componentCounter + _componentIndex}"].DisplayedText;

                    if (cs_Worksheet_Components.Range[$"Y{_componentCounter + _componentIndex}"].DisplayedText != null)
                        mark = cs_Worksheet_Components.Range[$"Y{_componentCounter + _componentIndex}"].DisplayedText;

                    // Only two IDs exist on this sheet. Components are the rows other sheets point
                    // to through their component ID, so components themselves have no parent
                    // component to check.
                    bool isValidPageGuid = Guid.TryParse(pageID, out _);
                    bool isValidComponentGuid = Guid.TryParse(componentID, out _);

                    // A valid page ID alone is enough to keep a component row. Unlike the other
                    // sheets, a component row with an unusable component ID is still imported.
                    if (isValidPageGuid)
                    {
                        // Keeps the sheet's component ID when it parses, so rows on other sheets
                        // that carry this ID stay linked to it.
                        if (isValidComponentGuid)
                        {
                            Components.Add(new ExcelComponent()
                            {
                                PageID= pageID,
                                ComponentID = componentID,
                                MakroID = makroID,
                                Key = key,
                                Counter = counter,
                                Function = function,
                                Installation = installation,
                                FunctionPlace = functionPlace,
                                TechnicalSpecification = technicalSpecification,
                                Engraved=engraved,
                                Symbol = symbol,
                                Level = level,
                                Room = room,
                                Segment = segment,
                                Local_System_Key = localSystemKey,
                                Local_System_Name = localSystemName,
                                Local_System_Description = localSystemDescription,
                                BusDevice = busDevice == "TRUE" ? true : false,
                                BusAddress = busAddress,
                                Mark = mark
                            });

                            _componentErrCounter = 0;
                        }
                        else
                        {
                            // A new ComponentID is generated for an unusable G cell. No other row
                            // in the workbook can carry this new ID, so such a component has no
                            // datapoints, wires, articles or interfaces linked to it by ID.
                            ExcelComponent excelComponent = new ExcelComponent()
                            {
                                PageID=pageID,
                                ComponentID = Guid.NewGuid().ToString(),
                                MakroID = makroID,
                                Key = key,
                                Counter = counter,
                                Function = function,
                                Installation = installation,
                                FunctionPlace = functionPlace,
                                TechnicalSpecification = technicalSpecification,
                                Engraved = engraved,
                                Symbol = symbol,
                                Level = level,
                                Room = room,
                                Segment = segment,
                                Local_System_Key = localSystemKey,
                                Local_System_Name = localSystemName,
                                Local_System_Description = localSystemDescription,
                                BusDevice = busDevice == "TRUE" ? true : false,
                                BusAddress = busAddress,
                                Mark = mark
                            };
                            Components.Add(excelComponent);
                            _componentErrCounter = 0;
                        }
                    }
                    else
                    {
                        // Counts only rows whose page ID does not parse.
                        _componentErrCounter += 1;
                    }

                    _componentIndex += 1;
                }
                #endregion
                #region interfaces
                // Interfaces, the last sheet, use the same row start and five-row stop rule.
                int _interfaceIndex = 0;

                int _interfaceCounter = 3;
                int _interfaceErrCounter = 0;

                // A missing Interfaces sheet still ends the whole import in the catch, even though
                // the other five collections are filled by then.
                Worksheet cs_Worksheet_Interface = a.Worksheets["Interfaces"];

                // Same stop rule, with this sheet's own counter.
                while (_interfaceErrCounter < 5)
                {
                    String pageID = "";
                    String componentID = "";
                    String interfaceID = "";
                    String key = "";
                    String counter = "";
                    String type = "";
                    String alias = "";
                    String protocol = "";
                    String address = "";
                    String hardwareAddress = "";
                    String gateway = "";
                    String domainnamesystem_1 = "";
                    String domainnamesystem_2 = "";
                    String subnetmask = "";
                    String group = "";
                    String tag = "";
                    String ports = "";
                    String options = "";
                    String login = "";
                    String mark = "";
                    String note = "";
                    String comment = "";

                    if (cs_Worksheet_Interface.Range[$"H{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        pageID = cs_Worksheet_Interface.Range[$"H{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"I{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        componentID = cs_Worksheet_Interface.Range[$"I{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"J{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        interfaceID = cs_Worksheet_Interface.Range[$"J{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"K{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        key = cs_Worksheet_Interface.Range[$"K{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"L{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        counter = cs_Worksheet_Interface.Range[$"L{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"M{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        type = cs_Worksheet_Interface.Range[$"M{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"N{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        alias = cs_Worksheet_Interface.Range[$"N{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"O{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        protocol = cs_Worksheet_Interface.Range[$"O{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"P{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        address = cs_Worksheet_Interface.Range[$"P{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"Q{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        hardwareAddress = cs_Worksheet_Interface.Range[$"Q{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"R{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        gateway = cs_Worksheet_Interface.Range[$"R{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"S{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        domainnamesystem_1 = cs_Worksheet_Interface.Range[$"S{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"T{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        domainnamesystem_2 = cs_Worksheet_Interface.Range[$"T{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"U{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        subnetmask = cs_Worksheet_Interface.Range[$"U{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"V{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        group = cs_Worksheet_Interface.Range[$"V{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"W{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        tag = cs_Worksheet_Interface.Range[$"W{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"X{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        ports = cs_Worksheet_Interface.Range[$"X{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"Y{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        options = cs_Worksheet_Interface.Range[$"Y{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"Z{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        login = cs_Worksheet_Interface.Range[$"Z{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"AA{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        mark = cs_Worksheet_Interface.Range[$"AA{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"AB{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        note = cs_Worksheet_Interface.Range[$"AB{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    if (cs_Worksheet_Interface.Range[$"AC{_interfaceCounter + _interfaceIndex}"].DisplayedText != null)
                        comment = cs_Worksheet_Interface.Range[$"AC{_interfaceCounter + _interfaceIndex}"].DisplayedText;

                    // Same three-way check as the wire and datapoint sheets: the page and
                    // component IDs decide whether the row is kept, and the interface ID decides
                    // only whether a new one is generated.
                    bool isValidPageGuid = Guid.TryParse(pageID, out _);
                    bool isValidComponentGuid = Guid.TryParse(componentID, out _);
                    bool isValidInterfaceID = Guid.TryParse(interfaceID, out _);

                    // Rows without a parsable page and component ID are skipped and counted
                    // towards the stop.
                    if (isValidPageGuid && isValidComponentGuid)
                    {
                        if (isValidInterfaceID)
                        {
                            ExcelInterface excelInterface = new ExcelInterface()
                            {
                                PageID= pageID,
                                ComponentID= componentID,
                                InterfaceID = interfaceID,
                                Key=key,
                                Counter = counter,
                                Type=type,
                                Alias = alias,
                                Protocol= protocol,
                                Address = address,
                                HardwareAddress = hardwareAddress,
                                Gateway = gateway,
                                Domainnamesystem_1 = domainnamesystem_1,
                                Domainnamesystem_2 = domainnamesystem_2,
                                Subnetmask = subnetmask,
                                Group = group,
                                Tag = tag,
                                Ports = ports,
                                Options = options,
                                Login = login,
                                Mark = mark,
                                Note = note,
                                Comment = comment
                            };

                            Interfaces.Add(excelInterface);

                            _interfaceErrCounter = 0;
                        }
                        else
                        {
                            // Same fields with a newly generated InterfaceID, which is not written
                            // back to the workbook.
                            ExcelInterface excelInterface = new ExcelInterface()
                            {
                                PageID = pageID,
                                ComponentID = componentID,
                                InterfaceID = Guid.NewGuid().ToString(),
                                Key = key,
                                Counter = counter,
                                Type = type,
                                Alias = alias,
                                Protocol = protocol,
                                Address = address,
                                HardwareAddress = hardwareAddress,
                                Gateway = gateway,
                                Domainnamesystem_1 = domainnamesystem_1,
                                Domainnamesystem_2 = domainnamesystem_2,
                                Subnetmask = subnetmask,
                                Group = group,
                                Tag = tag,
                                Ports= ports,
                                Options= options,
                                Login = login,
                                Mark= mark,
                                Note= note,
                                Comment= comment
                            };
                            Interfaces.Add(excelInterface);
                            _interfaceErrCounter = 0;
                        }
                    }
                    else
                    {
                        // Counts a skipped row. The fifth in a row ends the Interfaces sheet and
                        // with it the reading phase.
                        _interfaceErrCounter += 1;
                    }

                    // Advances on every pass, so the next row is read whether or not this one was
                    // kept.
                    _interfaceIndex += 1;
                }
                #endregion
                #endregion

                ((DataGrid)Docking_Grid_ZArticle_Datagrid).ItemsSource = ZArticles;
                ((DataGrid)Docking_Grid_HArticle_Datagrid).ItemsSource = HArticles;
                ((DataGrid)Docking_Grid_Datapoint_Datagrid).ItemsSource = Datapoints;
                ((DataGrid)Docking_Grid_Wire_Datagrid).ItemsSource = Wires;
                ((DataGrid)Docking_Grid_Components_Datagrid).ItemsSource = Components;
                ((DataGrid)Docking_Grid_Interfaces_Datagrid).ItemsSource = Interfaces;
                // Reached only when every sheet was read and all six grids have just been bound to
                // the new collections. Setting the flag last means the closing prompt appears only
                // for a workbook that was read completely.
                importSucceeded = true;
            }
            catch(Exception ex)
            {
                // The cursor is cleared before the dialog so the user gets a normal pointer. The
                // message text is ex.ToString(), which includes the exception type and stack
                // trace.
                Mouse.OverrideCursor = null;

                // Any failure in any sheet lands here. The grids stay unbound, and closing the
                // window does not offer to save the rows read up to the failure.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }

            // Runs after both success and failure, once the work is done, to bring the import
            // window to the front.
            this.Activate();
            // Final clear on both paths. It is harmless when the catch has already done it.
            Mouse.OverrideCursor = null;
        }
        #endregion
    }
}
