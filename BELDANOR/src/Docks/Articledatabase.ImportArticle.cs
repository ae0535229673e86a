/*
 * Reads an Excel workbook chosen by the user and turns its rows into article, additional-article,
 * datapoint, wire and interface records for the article database. After a yes/no confirmation and
 * a file dialog, ImportArticle walks five worksheets one after another, each from row 3 down. A
 * row is kept only when its identifying cells pass a GUID test or, for plain articles, a
 * name-and-group test, and fresh GUIDs are filled in where a branch allows it. Each sheet scan
 * stops after two failing rows in a row, and the five lists are then written together in one call
 * to the local or the server database chosen by _source, followed by the matching load method. Any
 * exception is caught and shown in an error box, and the wait cursor set during the import is
 * cleared both on success and on error.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using BELDANOR.StyleMessageBox;
using BELDANOR.Classes;
using BELDANOR.Windows;
using org.matheval;
using System.ComponentModel;
using BELDANOR.DragDrop;
using Microsoft.Win32;
using System.Windows.Media.TextFormatting;
using Spire.Pdf;
using Spire.Xls;
using Spire.Doc;
using System.Linq.Expressions;
using System.Windows.Markup;
using Spire.Xls.Core;
using Spire.Xls.Core.Spreadsheet.Collections;
using Spire.Xls.Core.Spreadsheet.Pivot;
using System.Windows.Media.Media3D;
using MahApps.Metro.IconPacks;
using Spire.Xls.Core.Spreadsheet;
using System.Security.Cryptography;
using System.Windows.Controls.Primitives;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Windows.Media.Animation;
using Newtonsoft.Json;
using System.ComponentModel.Design;
using System.Windows.Threading;


namespace BELDANOR.Docks
{
    /// <summary>
    /// Interaktionslogik für Articledatabase.xaml
    /// </summary>
    public partial class Articledatabase : Page, IDropTarget, INotifyPropertyChanged
    {

        /// <summary>
        /// _source is compared only against "DatabaseLocal" and "DatabaseServer", and only at the
        /// very end, after every sheet has been parsed. Any other value still runs the
        /// confirmation, the file dialog and the full parse, but writes nothing and reloads
        /// nothing. The method returns void and reports problems only through message boxes, so a
        /// caller cannot tell from the call itself whether the import succeeded.
        /// </summary>
        public void ImportArticle(string _source)
        {
            // One try block wraps the whole import, including the dialogs, the workbook load, the
            // five sheet scans and the database write. A failure anywhere, for example an
            // unreadable file or an error from the insert, is turned into the error box in the
            // catch below instead of leaving the method as an exception.
            try
            {
                // The user must answer Yes; the prompt text is looked up by language key. Any
                // other result, such as No or closing the box, returns at once, before the file
                // dialog opens and before the cursor is changed, so nothing needs to be reset on
                // this path.
                if (XMessageBox.Show($"Import", if_languageConverter.ConvertInCode("LANG.IC.ArticleImportQ"), XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes)
                {
                    return;
                }

                // A Windows Forms file dialog is used from this WPF page. Its ShowDialog returns a
                // System.Windows.Forms.DialogResult, which is why the check below compares against
                // that enum rather than against a nullable bool as a WPF dialog would return.
                System.Windows.Forms.OpenFileDialog openFileDialog = new();
                openFileDialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                // The filter string holds two display/pattern pairs separated by "|", one for
                // .xlsx and one for .xlsm files, so only these extensions are offered in the
                // file-type list.
                openFileDialog.Filter = "Microsoft Excel-Arbeitsblatt (.xlsx)|*.xlsx|Microsoft Excel-Arbeitsblatt (.xlsm)|*.xlsm";
                openFileDialog.Title = "Import";
                // FilterIndex is 1-based, so 1 preselects the first pair, the .xlsx entry.
                openFileDialog.FilterIndex = 1;
                // RestoreDirectory makes the dialog put the process's current directory back to
                // what it was before the user browsed, so relative paths used elsewhere are not
                // shifted by the folder the user picked.
                openFileDialog.RestoreDirectory = true;

                // Only OK continues. On Cancel control skips to the final cursor reset at the end
                // of the method, with no workbook loaded and nothing written.
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The wait cursor is set application-wide before the workbook is loaded,
                    // because loading, formula calculation and all five scans run synchronously
                    // inside this call. It is cleared again in the catch block and after the try,
                    // so it does not stay on after this method returns.
                    Mouse.OverrideCursor = Cursors.Wait;
                    // The five lists collect parsed records and stay in memory until the single
                    // database call at the end. If any sheet throws while being read, the catch
                    // block is reached before that call, so a failed parse writes nothing rather
                    // than a partial set of sheets.
                    List<Classes.Article> list_Article = new();
                    List<Datapoint> list_Datapoint = new();
                    List<Classes.Article> list_AdditionalArticles = new();
                    List<Wire> list_Wire = new();
                    List<Interface> list_Interface = new();
                    // The whole workbook is loaded with Spire.XLS from the path the dialog
                    // returned.
                    Workbook workbook = new();
                    workbook.LoadFromFile(openFileDialog.FileName);
                    // CalculateAllValue evaluates the workbook's formulas before any cell is read,
                    // so formula cells can be read through DisplayedText as computed results. It
                    // has to stay ahead of the sheet loops below.
                    workbook.CalculateAllValue();
                    // ArticleNr is a zero-based offset from the start row, so the sheet row read
                    // on each pass is ArticleStartRow + ArticleNr: pass 0 reads row 3, pass 1
                    // reads row 4, and so on. Rows 1 and 2 are never read and can hold headers.
                    int ArticleNr = 0;
                    int ArticleStartRow = 3;
                    // ArticleEmptyRows counts consecutive rows that produced no article; every
                    // accepted row sets it back to 0.
                    int ArticleEmptyRows = 0;
                    // The sheet is found by its exact name; the other four sheets below are looked
                    // up the same way, each by its own fixed name.
                    Worksheet worksheet_Articles = workbook.Worksheets["Articles"];
                    // The scan ends after two consecutive non-qualifying rows. Example: rows 3 and
                    // 4 qualify, row 5 is blank (counter 1), row 6 qualifies (counter back to 0),
                    // rows 7 and 8 are blank (counter 1, then 2), so the loop exits after reading
                    // row 8 and row 9 is never looked at. A single gap row inside the data is
                    // tolerated, but two adjacent gaps end this sheet even if more data follows
                    // further down.
                    while (ArticleEmptyRows < 2)
                    {
                        // Every field is declared afresh as an empty string on each pass, so a
                        // cell with no text in this row can never carry over a value from the row
                        // before; such cells reach the record as "" rather than null.
                        string ArticleID = "";
                        string MakroID = "";
                        string LinkID = "";
                        string Name = "";
                        string Description = "";
                        string Group = "";
                        string Manufacturer_Long = "";
                        string Manufacturer_Short = "";
                        string Supplier = "";
                        string EAN = "";
                        string OrderNumber = "";
                        string Unit = "";
                        string Quantity = "";
                        string OnSite = "";
                        string Tender_Short = "";
                        string Tender_Long = "";
                        string Tender_Group = "";
                        string Tender_Type = "";
                        string Creator = "";
                        string CreatorDate = "";
                        string Mark = "";
                        string Note = "";
                        string Comment = "";
                        string File_Function_1 = "";
                        string File_Path_1 = "";
                        string File_Function_2 = "";
                        string File_Path_2 = "";
                        string File_Function_3 = "";
                        string File_Path_3 = "";
                        string File_Function_4 = "";
                        string File_Path_4 = "";
                        string FX1 = "";
                        string FX2 = "";
                        string FX3 = "";
                        string FX4 = "";
                        string FX5 = "";
                        string FX6 = "";
                        string FX7 = "";
                        string FX8 = "";
                        string FX9 = "";
                        string FX10 = "";
                        string FX11 = "";
                        string FX12 = "";
                        string FX13 = "";
                        string FX14 = "";
                        string FX15 = "";
                        // Each cell is addressed by column letter plus computed row number, for
                        // example "A" + (3 + 2) gives "A5". DisplayedText is the formatted text of
                        // the cell, so numbers and dates arrive in their displayed format, not as
                        // raw values. The null test keeps the "" default; the cell is fetched
                        // twice, once for the test and once for the value.
                        if (worksheet_Articles.Range["A" + (ArticleStartRow + ArticleNr)].DisplayedText != null) ArticleID = worksheet_Articles.Range["A" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["B" + (ArticleStartRow + ArticleNr)].DisplayedText != null) MakroID = worksheet_Articles.Range["B" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["C" + (ArticleStartRow + ArticleNr)].DisplayedText != null) LinkID = worksheet_Articles.Range["C" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["D" + (ArticleStartRow + ArticleNr)].DisplayedText != null) Name = worksheet_Articles.Range["D" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["E" + (ArticleStartRow + ArticleNr)].DisplayedText != null) Description = worksheet_Articles.Range["E" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["F" + (ArticleStartRow + ArticleNr)].DisplayedText != null) Group = worksheet_Articles.Range["F" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["G" + (ArticleStartRow + ArticleNr)].DisplayedText != null) Manufacturer_Long = worksheet_Articles.Range["G" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["H" + (ArticleStartRow + ArticleNr)].DisplayedText != null) Manufacturer_Short = worksheet_Articles.Range["H" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["I" + (ArticleStartRow + ArticleNr)].DisplayedText != null) Supplier = worksheet_Articles.Range["I" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["J" + (ArticleStartRow + ArticleNr)].DisplayedText != null) EAN = worksheet_Articles.Range["J" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["K" + (ArticleStartRow + ArticleNr)].DisplayedText != null) OrderNumber = worksheet_Articles.Range["K" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["L" + (ArticleStartRow + ArticleNr)].DisplayedText != null) Unit = worksheet_Articles.Range["L" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        // Quantity is kept as the displayed text and is not parsed as a number, so
                        // any separators, decimals or units shown in the cell are stored exactly
                        // as shown.
                        if (worksheet_Articles.Range["M" + (ArticleStartRow + ArticleNr)].DisplayedText != null) Quantity = worksheet_Articles.Range["M" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["N" + (ArticleStartRow + ArticleNr)].DisplayedText != null) OnSite = worksheet_Articles.Range["N" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["O" + (ArticleStartRow + ArticleNr)].DisplayedText != null) Tender_Short = worksheet_Articles.Range["O" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["P" + (ArticleStartRow + ArticleNr)].DisplayedText != null) Tender_Long = worksheet_Articles.Range["P" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["Q" + (ArticleStartRow + ArticleNr)].DisplayedText != null) Tender_Group = worksheet_Articles.Range["Q" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["R" + (ArticleStartRow + ArticleNr)].DisplayedText != null) Tender_Type = worksheet_Articles.Range["R" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["S" + (ArticleStartRow + ArticleNr)].DisplayedText != null) Creator = worksheet_Articles.Range["S" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        // CreatorDate is text as well, so its form depends on the number format of
                        // the cell in the workbook rather than on any date parsing here.
                        if (worksheet_Articles.Range["T" + (ArticleStartRow + ArticleNr)].DisplayedText != null) CreatorDate = worksheet_Articles.Range["T" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["U" + (ArticleStartRow + ArticleNr)].DisplayedText != null) Mark = worksheet_Articles.Range["U" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["V" + (ArticleStartRow + ArticleNr)].DisplayedText != null) Note = worksheet_Articles.Range["V" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["W" + (ArticleStartRow + ArticleNr)].DisplayedText != null) Comment = worksheet_Articles.Range["W" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        // Column X is not read on this sheet; the file columns start at Y and are
                        // paired as function and path for slots 1 to 4 in Y-Z, AA-AB, AC-AD and
                        // AE-AF. The paths are stored as text with no check that the files exist.
                        if (worksheet_Articles.Range["Y" + (ArticleStartRow + ArticleNr)].DisplayedText != null) File_Function_1 = worksheet_Articles.Range["Y" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["Z" + (ArticleStartRow + ArticleNr)].DisplayedText != null) File_Path_1 = worksheet_Articles.Range["Z" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AA" + (ArticleStartRow + ArticleNr)].DisplayedText != null) File_Function_2 = worksheet_Articles.Range["AA" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AB" + (ArticleStartRow + ArticleNr)].DisplayedText != null) File_Path_2 = worksheet_Articles.Range["AB" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AC" + (ArticleStartRow + ArticleNr)].DisplayedText != null) File_Function_3 = worksheet_Articles.Range["AC" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AD" + (ArticleStartRow + ArticleNr)].DisplayedText != null) File_Path_3 = worksheet_Articles.Range["AD" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AE" + (ArticleStartRow + ArticleNr)].DisplayedText != null) File_Function_4 = worksheet_Articles.Range["AE" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AF" + (ArticleStartRow + ArticleNr)].DisplayedText != null) File_Path_4 = worksheet_Articles.Range["AF" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        // Column AG is skipped as well; AH through AV are the fifteen consecutive
                        // columns that feed FX1 to FX15.
                        if (worksheet_Articles.Range["AH" + (ArticleStartRow + ArticleNr)].DisplayedText != null) FX1 = worksheet_Articles.Range["AH" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AI" + (ArticleStartRow + ArticleNr)].DisplayedText != null) FX2 = worksheet_Articles.Range["AI" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AJ" + (ArticleStartRow + ArticleNr)].DisplayedText != null) FX3 = worksheet_Articles.Range["AJ" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AK" + (ArticleStartRow + ArticleNr)].DisplayedText != null) FX4 = worksheet_Articles.Range["AK" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AL" + (ArticleStartRow + ArticleNr)].DisplayedText != null) FX5 = worksheet_Articles.Range["AL" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AM" + (ArticleStartRow + ArticleNr)].DisplayedText != null) FX6 = worksheet_Articles.Range["AM" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AN" + (ArticleStartRow + ArticleNr)].DisplayedText != null) FX7 = worksheet_Articles.Range["AN" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AO" + (ArticleStartRow + ArticleNr)].DisplayedText != null) FX8 = worksheet_Articles.Range["AO" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AP" + (ArticleStartRow + ArticleNr)].DisplayedText != null) FX9 = worksheet_Articles.Range["AP" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AQ" + (ArticleStartRow + ArticleNr)].DisplayedText != null) FX10 = worksheet_Articles.Range["AQ" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AR" + (ArticleStartRow + ArticleNr)].DisplayedText != null) FX11 = worksheet_Articles.Range["AR" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AS" + (ArticleStartRow + ArticleNr)].DisplayedText != null) FX12 = worksheet_Articles.Range["AS" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AT" + (ArticleStartRow + ArticleNr)].DisplayedText != null) FX13 = worksheet_Articles.Range["AT" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AU" + (ArticleStartRow + ArticleNr)].DisplayedText != null) FX14 = worksheet_Articles.Range["AU" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        if (worksheet_Articles.Range["AV" + (ArticleStartRow + ArticleNr)].DisplayedText != null) FX15 = worksheet_Articles.Range["AV" + (ArticleStartRow + ArticleNr)].DisplayedText;
                        // A row whose column A parses as a GUID is accepted with that ID.
                        // Guid.TryParse accepts several spellings, such as with or without hyphens
                        // or braces, and the string is stored exactly as it stood in the cell, not
                        // normalized, so the same GUID written two ways ends up as two different
                        // ArticleID strings. Only the GUID test decides here, so a row with a
                        // valid ID but an empty name is still imported.
                        if (Guid.TryParse(ArticleID, out _))
                        {
                            Classes.Article article = new Classes.Article();
                            article.ArticleID = ArticleID;
                            article.MakroID = MakroID;
                            article.LinkID = LinkID;
                            article.Name = Name;
                            article.Description = Description;
                            article.Group = Group;
                            article.Manufacturer_Long = Manufacturer_Long;
                            article.Manufacturer_Short = Manufacturer_Short;
                            article.Supplier = Supplier;
                            article.EAN = EAN;
                            article.OrderNumber = OrderNumber;
                            article.Unit = Unit;
                            article.Quantity = Quantity;
                            // OnSite becomes true only when the displayed cell text is exactly
                            // "TRUE"; the comparison is ordinal and case-sensitive, so "True",
                            // "yes", "1" or an empty cell all give false.
                            article.OnSite = OnSite == "TRUE" ? true : false;
                            article.Tender_Short = Tender_Short;
                            article.Tender_Long = Tender_Long;
                            article.Tender_Group = Tender_Group;
                            article.Tender_Type = Tender_Type;
                            article.Creator = Creator;
                            // In this branch Creator and CreatorDate are copied from columns S and
                            // T as displayed.
                            article.CreatorDate = CreatorDate;
                            article.Mark = Mark;
                            article.Note = Note;
                            article.Comment = Comment;
                            article.File_Function_1 = File_Function_1;
                            article.File_Path_1 = File_Path_1;
                            article.File_Function_2 = File_Function_2;
                            article.File_Path_2 = File_Path_2;
                            article.File_Function_3 = File_Function_3;
                            article.File_Path_3 = File_Path_3;
                            article.File_Function_4 = File_Function_4;
                            article.File_Path_4 = File_Path_4;
                            article.FX1 = FX1;
                            article.FX2 = FX2;
                            article.FX3 = FX3;
                            article.FX4 = FX4;
                            article.FX5 = FX5;
                            article.FX6 = FX6;
                            article.FX7 = FX7;
                            article.FX8 = FX8;
                            article.FX9 = FX9;
                            article.FX10 = FX10;
                            article.FX11 = FX11;
                            article.FX12 = FX12;
                            article.FX13 = FX13;
                            article.FX14 = FX14;
                            article.FX15 = FX15;
                            // Four fields have no column on this sheet and are set to empty
                            // strings explicitly: ComponentID, PageID, Editor and EditorDate. Both
                            // article branches do this, so imported articles leave this method
                            // with these four set to "" and not null.
                            article.ComponentID = "";
                            article.PageID = "";
                            article.Editor = "";
                            article.EditorDate = "";
                            list_Article.Add(article);
                            // Accepting a row resets the gap counter, which is what lets a single
                            // blank row between data rows pass without ending the scan.
                            ArticleEmptyRows = 0;
                        }
                        else if(Name.Length > 1 && Group.Length > 1)
                        {
                            // Rows without a valid GUID in column A are still imported when Name
                            // and Group each have at least two characters. Length > 1 rejects
                            // one-letter entries, so a Name of "A" or a Group of "X" sends the row
                            // to the gap branch. The check works on the displayed text without
                            // trimming, so two spaces count as two characters.
                            Classes.Article article = new Classes.Article();
                            // Such rows get a fresh ID from Guid.NewGuid, whose ToString gives the
                            // default hyphenated form of 32 hex digits, 36 characters long.
                            // Whatever text column A held, for example a code that is not a GUID,
                            // is dropped.
                            article.ArticleID = Guid.NewGuid().ToString();
                            article.MakroID = MakroID;
                            article.LinkID = LinkID;
                            article.Name = Name;
                            article.Description = Description;
                            article.Group = Group;
                            article.Manufacturer_Long = Manufacturer_Long;
                            article.Manufacturer_Short = Manufacturer_Short;
                            article.Supplier = Supplier;
                            article.EAN = EAN;
                            article.OrderNumber = OrderNumber;
                            article.Unit = Unit;
                            article.Quantity = Quantity;
                            article.OnSite = OnSite == "TRUE" ? true : false;
                            article.Tender_Short = Tender_Short;
                            article.Tender_Long = Tender_Long;
                            article.Tender_Group = Tender_Group;
                            article.Tender_Type = Tender_Type;
                            // This branch assigns no Creator or CreatorDate, so the values read
                            // from columns S and T are not carried into rows that receive a
                            // generated ID; those two properties keep whatever the Article type
                            // gives them on construction.
                            article.Mark = Mark;
                            article.Note = Note;
                            article.Comment = Comment;
                            article.File_Function_1 = File_Function_1;
                            article.File_Path_1 = File_Path_1;
                            article.File_Function_2 = File_Function_2;
                            article.File_Path_2 = File_Path_2;
                            article.File_Function_3 = File_Function_3;
                            article.File_Path_3 = File_Path_3;
                            article.File_Function_4 = File_Function_4;
                            article.File_Path_4 = File_Path_4;
                            article.FX1 = FX1;
                            article.FX2 = FX2;
                            article.FX3 = FX3;
                            article.FX4 = FX4;
                            article.FX5 = FX5;
                            article.FX6 = FX6;
                            article.FX7 = FX7;
                            article.FX8 = FX8;
                            article.FX9 = FX9;
                            article.FX10 = FX10;
                            article.FX11 = FX11;
                            article.FX12 = FX12;
                            article.FX13 = FX13;
                            article.FX14 = FX14;
                            article.FX15 = FX15;
                            // The same four fields are blanked as in the branch above.
                            article.ComponentID = "";
                            article.PageID = "";
                            article.Editor = "";
                            article.EditorDate = "";
                            list_Article.Add(article);
                            ArticleEmptyRows = 0;
                        }
                        else
                        {
                            // A row lands here when column A is not a GUID and Name or Group is
                            // shorter than two characters. It counts as a gap even if other cells
                            // hold text, so two such rows in a row end the scan just as two blank
                            // rows do.
                            ArticleEmptyRows++;
                        }
                        // The row offset advances on every pass, accepted or not, so the next
                        // iteration always reads the next sheet row.
                        ArticleNr++;
                    }
                    // The AdditionalArticles sheet uses the same scan pattern: start at row 3,
                    // zero-based offset, stop after two consecutive rejected rows. Its counters
                    // are separate from the Articles ones, so the two scans do not affect each
                    // other.
                    int AdditionalArticleNr = 0;
                    int AdditionalArticleStartRow = 3;
                    int AdditionalArticleEmptyRows = 0;
                    Worksheet worksheet_AdditionalArticles = workbook.Worksheets["AdditionalArticles"];
                    while (AdditionalArticleEmptyRows < 2)
                    {
                        // Fields are declared afresh per row here as well, so nothing carries over
                        // between rows.
                        string ArticleID = "";
                        string PageID = "";
                        string MakroID = "";
                        string Name = "";
                        string Description = "";
                        string Group = "";
                        string Manufacturer_Long = "";
                        string Manufacturer_Short = "";
                        string Supplier = "";
                        string EAN = "";
                        string OrderNumber = "";
                        string Unit = "";
                        string Quantity = "";
                        string OnSite = "";
                        string Tender_Short = "";
                        string Tender_Long = "";
                        string Tender_Group = "";
                        string Tender_Type = "";
                        string Creator = "";
                        string CreatorDate = "";
                        string Mark = "";
                        string Note = "";
                        string Comment = "";
                        string File_Function_1 = "";
                        string File_Path_1 = "";
                        string File_Function_2 = "";
                        string File_Path_2 = "";
                        string File_Function_3 = "";
                        string File_Path_3 = "";
                        string File_Function_4 = "";
                        string File_Path_4 = "";
                        string FX1 = "";
                        string FX2 = "";
                        string FX3 = "";
                        string FX4 = "";
                        string FX5 = "";
                        string FX6 = "";
                        string FX7 = "";
                        string FX8 = "";
                        string FX9 = "";
                        string FX10 = "";
                        string FX11 = "";
                        string FX12 = "";
                        string FX13 = "";
                        string FX14 = "";
                        string FX15 = "";
                        // Column order differs from the Articles sheet: here A holds PageID and B
                        // holds ArticleID, C is MakroID, and there is no LinkID column. From D to
                        // AV the layout matches the Articles sheet, again skipping X and AG, so a
                        // row copied between the two sheets lands in different fields unless its
                        // first three columns are rearranged.
                        if (worksheet_AdditionalArticles.Range["A" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) PageID = worksheet_AdditionalArticles.Range["A" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["B" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) ArticleID = worksheet_AdditionalArticles.Range["B" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["C" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) MakroID = worksheet_AdditionalArticles.Range["C" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["D" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) Name = worksheet_AdditionalArticles.Range["D" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["E" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) Description = worksheet_AdditionalArticles.Range["E" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["F" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) Group = worksheet_AdditionalArticles.Range["F" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["G" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) Manufacturer_Long = worksheet_AdditionalArticles.Range["G" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["H" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) Manufacturer_Short = worksheet_AdditionalArticles.Range["H" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["I" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) Supplier = worksheet_AdditionalArticles.Range["I" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["J" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) EAN = worksheet_AdditionalArticles.Range["J" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["K" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) OrderNumber = worksheet_AdditionalArticles.Range["K" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["L" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) Unit = worksheet_AdditionalArticles.Range["L" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["M" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) Quantity = worksheet_AdditionalArticles.Range["M" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["N" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) OnSite = worksheet_AdditionalArticles.Range["N" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["O" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) Tender_Short = worksheet_AdditionalArticles.Range["O" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["P" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) Tender_Long = worksheet_AdditionalArticles.Range["P" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["Q" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) Tender_Group = worksheet_AdditionalArticles.Range["Q" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["R" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) Tender_Type = worksheet_AdditionalArticles.Range["R" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["S" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) Creator = worksheet_AdditionalArticles.Range["S" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["T" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) CreatorDate = worksheet_AdditionalArticles.Range["T" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["U" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) Mark = worksheet_AdditionalArticles.Range["U" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["V" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) Note = worksheet_AdditionalArticles.Range["V" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["W" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) Comment = worksheet_AdditionalArticles.Range["W" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["Y" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) File_Function_1 = worksheet_AdditionalArticles.Range["Y" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["Z" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) File_Path_1 = worksheet_AdditionalArticles.Range["Z" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AA" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) File_Function_2 = worksheet_AdditionalArticles.Range["AA" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AB" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) File_Path_2 = worksheet_AdditionalArticles.Range["AB" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AC" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) File_Function_3 = worksheet_AdditionalArticles.Range["AC" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AD" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) File_Path_3 = worksheet_AdditionalArticles.Range["AD" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AE" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) File_Function_4 = worksheet_AdditionalArticles.Range["AE" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AF" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) File_Path_4 = worksheet_AdditionalArticles.Range["AF" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AH" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) FX1 = worksheet_AdditionalArticles.Range["AH" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AI" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) FX2 = worksheet_AdditionalArticles.Range["AI" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AJ" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) FX3 = worksheet_AdditionalArticles.Range["AJ" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AK" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) FX4 = worksheet_AdditionalArticles.Range["AK" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AL" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) FX5 = worksheet_AdditionalArticles.Range["AL" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AM" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) FX6 = worksheet_AdditionalArticles.Range["AM" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AN" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) FX7 = worksheet_AdditionalArticles.Range["AN" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AO" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) FX8 = worksheet_AdditionalArticles.Range["AO" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AP" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) FX9 = worksheet_AdditionalArticles.Range["AP" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AQ" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) FX10 = worksheet_AdditionalArticles.Range["AQ" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AR" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) FX11 = worksheet_AdditionalArticles.Range["AR" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AS" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) FX12 = worksheet_AdditionalArticles.Range["AS" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AT" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) FX13 = worksheet_AdditionalArticles.Range["AT" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AU" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) FX14 = worksheet_AdditionalArticles.Range["AU" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        if (worksheet_AdditionalArticles.Range["AV" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText != null) FX15 = worksheet_AdditionalArticles.Range["AV" + (AdditionalArticleStartRow + AdditionalArticleNr)].DisplayedText;
                        // Only PageID in column A decides acceptance; the ArticleID in column B is
                        // copied without any check and may be empty or any text. There is no
                        // second branch that generates an ID, so a row without a parseable PageID
                        // is always treated as a gap, whatever its name or group.
                        if (Guid.TryParse(PageID, out _))
                        {
                            Classes.Article article = new Classes.Article();
                            // Unlike on the Articles sheet, PageID is filled from the file for
                            // these records, and LinkID is not assigned at all.
                            article.PageID = PageID;
                            article.ArticleID = ArticleID;
                            article.MakroID = MakroID;
                            article.Name = Name;
                            article.Description = Description;
                            article.Group = Group;
                            article.Manufacturer_Long = Manufacturer_Long;
                            article.Manufacturer_Short = Manufacturer_Short;
                            article.Supplier = Supplier;
                            article.EAN = EAN;
                            article.OrderNumber = OrderNumber;
                            article.Unit = Unit;
                            article.Quantity = Quantity;
                            article.OnSite = OnSite == "TRUE" ? true : false;
                            article.Tender_Short = Tender_Short;
                            article.Tender_Long = Tender_Long;
                            article.Tender_Group = Tender_Group;
                            article.Tender_Type = Tender_Type;
                            // Creator and CreatorDate are copied here, as in the first Articles
                            // branch.
                            article.Creator = Creator;
                            article.CreatorDate = CreatorDate;
                            article.Mark = Mark;
                            article.Note = Note;
                            article.Comment = Comment;
                            article.File_Function_1 = File_Function_1;
                            article.File_Path_1 = File_Path_1;
                            article.File_Function_2 = File_Function_2;
                            article.File_Path_2 = File_Path_2;
                            article.File_Function_3 = File_Function_3;
                            article.File_Path_3 = File_Path_3;
                            article.File_Function_4 = File_Function_4;
                            article.File_Path_4 = File_Path_4;
                            article.FX1 = FX1;
                            article.FX2 = FX2;
                            article.FX3 = FX3;
                            article.FX4 = FX4;
                            article.FX5 = FX5;
                            article.FX6 = FX6;
                            article.FX7 = FX7;
                            article.FX8 = FX8;
                            article.FX9 = FX9;
                            article.FX10 = FX10;
                            article.FX11 = FX11;
                            article.FX12 = FX12;
                            article.FX13 = FX13;
                            article.FX14 = FX14;
                            article.FX15 = FX15;
                            // ComponentID, Editor and EditorDate are blanked; PageID keeps the
                            // value from column A.
                            article.ComponentID = "";
                            article.Editor = "";
                            article.EditorDate = "";
                            // Accepted rows go to list_AdditionalArticles, which reaches the
                            // database call as its own argument, separate from list_Article.
                            list_AdditionalArticles.Add(article);
                            AdditionalArticleEmptyRows = 0;
                        }
                        else
                        {
                            // Any row without a parseable PageID increments the gap counter, and
                            // two in a row end this sheet.
                            AdditionalArticleEmptyRows++;
                        }
                        AdditionalArticleNr++;
                    }
                    // Datapoints use the same row-3 start and two-gap stop rule with their own
                    // counters, reading twenty consecutive columns A to T.
                    int DatapointNr = 0;
                    int DatapointStartRow = 3;
                    int DatapointEmptyRows = 0;
                    Worksheet worksheet_Datapoints = workbook.Worksheets["Datapoints"];
                    while (DatapointEmptyRows < 2)
                    {
                        string PageID = "";
                        string DatapointID = "";
                        string MakroID = "";
                        string Key = "";
                        string Counter = "";
                        string Function = "";
                        string FunctionLong = "";
                        string FunctionShort = "";
                        string LVB = "";
                        string Type = "";
                        string Communication = "";
                        string Signal = "";
                        string Function_Name = "";
                        string Function_Source = "";
                        string Function_Note = "";
                        string Note = "";
                        string Comment = "";
                        string Mark = "";
                        string Hidden = "";
                        string Option = "";
                        // PageID comes from A and DatapointID from B, then the remaining columns C
                        // to T in order; unlike the article sheets, no column is skipped.
                        if (worksheet_Datapoints.Range["A" + (DatapointStartRow + DatapointNr)].DisplayedText != null) PageID = worksheet_Datapoints.Range["A" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        if (worksheet_Datapoints.Range["B" + (DatapointStartRow + DatapointNr)].DisplayedText != null) DatapointID = worksheet_Datapoints.Range["B" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        if (worksheet_Datapoints.Range["C" + (DatapointStartRow + DatapointNr)].DisplayedText != null) MakroID = worksheet_Datapoints.Range["C" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        // Key and Counter are kept as displayed text; no numeric parsing or
                        // uniqueness check is done on them here.
                        if (worksheet_Datapoints.Range["D" + (DatapointStartRow + DatapointNr)].DisplayedText != null) Key = worksheet_Datapoints.Range["D" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        if (worksheet_Datapoints.Range["E" + (DatapointStartRow + DatapointNr)].DisplayedText != null) Counter = worksheet_Datapoints.Range["E" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        if (worksheet_Datapoints.Range["F" + (DatapointStartRow + DatapointNr)].DisplayedText != null) Function = worksheet_Datapoints.Range["F" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        if (worksheet_Datapoints.Range["G" + (DatapointStartRow + DatapointNr)].DisplayedText != null) FunctionLong = worksheet_Datapoints.Range["G" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        if (worksheet_Datapoints.Range["H" + (DatapointStartRow + DatapointNr)].DisplayedText != null) FunctionShort = worksheet_Datapoints.Range["H" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        if (worksheet_Datapoints.Range["I" + (DatapointStartRow + DatapointNr)].DisplayedText != null) LVB = worksheet_Datapoints.Range["I" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        if (worksheet_Datapoints.Range["J" + (DatapointStartRow + DatapointNr)].DisplayedText != null) Type = worksheet_Datapoints.Range["J" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        if (worksheet_Datapoints.Range["K" + (DatapointStartRow + DatapointNr)].DisplayedText != null) Communication = worksheet_Datapoints.Range["K" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        if (worksheet_Datapoints.Range["L" + (DatapointStartRow + DatapointNr)].DisplayedText != null) Signal = worksheet_Datapoints.Range["L" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        if (worksheet_Datapoints.Range["M" + (DatapointStartRow + DatapointNr)].DisplayedText != null) Function_Name = worksheet_Datapoints.Range["M" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        if (worksheet_Datapoints.Range["N" + (DatapointStartRow + DatapointNr)].DisplayedText != null) Function_Source = worksheet_Datapoints.Range["N" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        if (worksheet_Datapoints.Range["O" + (DatapointStartRow + DatapointNr)].DisplayedText != null) Function_Note = worksheet_Datapoints.Range["O" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        if (worksheet_Datapoints.Range["P" + (DatapointStartRow + DatapointNr)].DisplayedText != null) Note = worksheet_Datapoints.Range["P" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        if (worksheet_Datapoints.Range["Q" + (DatapointStartRow + DatapointNr)].DisplayedText != null) Comment = worksheet_Datapoints.Range["Q" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        if (worksheet_Datapoints.Range["R" + (DatapointStartRow + DatapointNr)].DisplayedText != null) Mark = worksheet_Datapoints.Range["R" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        if (worksheet_Datapoints.Range["S" + (DatapointStartRow + DatapointNr)].DisplayedText != null) Hidden = worksheet_Datapoints.Range["S" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        if (worksheet_Datapoints.Range["T" + (DatapointStartRow + DatapointNr)].DisplayedText != null) Option = worksheet_Datapoints.Range["T" + (DatapointStartRow + DatapointNr)].DisplayedText;
                        // Both PageID and DatapointID must parse as GUIDs for the row to keep its
                        // own ID, and both strings are stored as written. Example: valid GUIDs in
                        // A and B import the row unchanged; a valid A with an empty or malformed B
                        // falls to the next branch; an invalid A rejects the row whatever B holds.
                        if (Guid.TryParse(PageID, out _) && Guid.TryParse(DatapointID, out _))
                        {
                            Datapoint datapoint = new Datapoint();
                            datapoint.PageID = PageID;
                            datapoint.DatapointID = DatapointID;
                            datapoint.MakroID = MakroID;
                            datapoint.Key = Key;
                            datapoint.Counter = Counter;
                            datapoint.Function = Function;
                            datapoint.FunctionLong = FunctionLong;
                            datapoint.FunctionShort = FunctionShort;
                            datapoint.LVB = LVB;
                            datapoint.Type = Type;
                            datapoint.Communication = Communication;
                            datapoint.Signal = Signal;
                            datapoint.Function_Name = Function_Name;
                            datapoint.Function_Source = Function_Source;
                            datapoint.Function_Note = Function_Note;
                            datapoint.Note = Note;
                            datapoint.Comment = Comment;
                            datapoint.Mark = Mark;
                            // Hidden is true only for the exact displayed text "TRUE", the same
                            // rule as OnSite.
                            datapoint.Hidden = Hidden == "TRUE" ? true : false;
                            datapoint.Option = Option;
                            // ComponentID has no column on this sheet and is set to an empty
                            // string for every imported datapoint.
                            datapoint.ComponentID = "";
                            list_Datapoint.Add(datapoint);
                            DatapointEmptyRows = 0;
                        }
                        else if (Guid.TryParse(PageID, out _))
                        {
                            // Reached when PageID is a valid GUID but DatapointID is not. The row
                            // is kept and given a new ID, so a sheet can add datapoints by leaving
                            // column B blank while still naming the page in column A.
                            Datapoint datapoint = new Datapoint();
                            datapoint.PageID = PageID;
                            // Any text in column B, including a malformed GUID, is discarded in
                            // favour of the generated 36-character ID.
                            datapoint.DatapointID = Guid.NewGuid().ToString();
                            datapoint.MakroID = MakroID;
                            datapoint.Key = Key;
                            datapoint.Counter = Counter;
                            datapoint.Function = Function;
                            datapoint.FunctionLong = FunctionLong;
                            datapoint.FunctionShort = FunctionShort;
                            datapoint.LVB = LVB;
                            datapoint.Type = Type;
                            datapoint.Communication = Communication;
                            datapoint.Signal = Signal;
                            datapoint.Function_Name = Function_Name;
                            datapoint.Function_Source = Function_Source;
                            datapoint.Function_Note = Function_Note;
                            datapoint.Note = Note;
                            datapoint.Comment = Comment;
                            datapoint.Mark = Mark;
                            // Option is copied from column T here as well, so datapoints that get a
                            // new ID keep it.
                            datapoint.Hidden = Hidden == "TRUE" ? true : false;
                            datapoint.Option = Option;
                            datapoint.ComponentID = "";
                            list_Datapoint.Add(datapoint);
                            DatapointEmptyRows = 0;
                        }
                        else
                        {
                            // Rows without a valid PageID count as gaps; a valid DatapointID alone
                            // does not keep a row.
                            DatapointEmptyRows++;
                        }
                        DatapointNr++;
                    }
                    // Wires follow the same scan rule with their own counters, reading columns A
                    // to R from row 3.
                    int WireNr = 0;
                    int WireStartRow = 3;
                    int WireEmptyRows = 0;
                    Worksheet worksheet_Wires = workbook.Worksheets["Wires"];
                    while (WireEmptyRows < 2)
                    {
                        string PageID = "";
                        string WireID = "";
                        string MakroID = "";
                        string Key = "";
                        string Counter = "";
                        string Startpoint = "";
                        string Function = "";
                        string Consumer = "";
                        string Type = "";
                        string Gauge = "";
                        string Voltage = "";
                        string Current = "";
                        string Power = "";
                        string Mark = "";
                        string Distance = "";
                        string ConnectionPoints = "";
                        string Note = "";
                        string Comment = "";
                        if (worksheet_Wires.Range["A" + (WireStartRow + WireNr)].DisplayedText != null) PageID = worksheet_Wires.Range["A" + (WireStartRow + WireNr)].DisplayedText;
                        if (worksheet_Wires.Range["B" + (WireStartRow + WireNr)].DisplayedText != null) WireID = worksheet_Wires.Range["B" + (WireStartRow + WireNr)].DisplayedText;
                        if (worksheet_Wires.Range["C" + (WireStartRow + WireNr)].DisplayedText != null) MakroID = worksheet_Wires.Range["C" + (WireStartRow + WireNr)].DisplayedText;
                        if (worksheet_Wires.Range["D" + (WireStartRow + WireNr)].DisplayedText != null) Key = worksheet_Wires.Range["D" + (WireStartRow + WireNr)].DisplayedText;
                        if (worksheet_Wires.Range["E" + (WireStartRow + WireNr)].DisplayedText != null) Counter = worksheet_Wires.Range["E" + (WireStartRow + WireNr)].DisplayedText;
                        // Startpoint is stored as the text from column F; no lookup against other
                        // imported records is done here.
                        if (worksheet_Wires.Range["F" + (WireStartRow + WireNr)].DisplayedText != null) Startpoint = worksheet_Wires.Range["F" + (WireStartRow + WireNr)].DisplayedText;
                        if (worksheet_Wires.Range["G" + (WireStartRow + WireNr)].DisplayedText != null) Function = worksheet_Wires.Range["G" + (WireStartRow + WireNr)].DisplayedText;
                        if (worksheet_Wires.Range["H" + (WireStartRow + WireNr)].DisplayedText != null) Consumer = worksheet_Wires.Range["H" + (WireStartRow + WireNr)].DisplayedText;
                        if (worksheet_Wires.Range["I" + (WireStartRow + WireNr)].DisplayedText != null) Type = worksheet_Wires.Range["I" + (WireStartRow + WireNr)].DisplayedText;
                        if (worksheet_Wires.Range["J" + (WireStartRow + WireNr)].DisplayedText != null) Gauge = worksheet_Wires.Range["J" + (WireStartRow + WireNr)].DisplayedText;
                        if (worksheet_Wires.Range["K" + (WireStartRow + WireNr)].DisplayedText != null) Voltage = worksheet_Wires.Range["K" + (WireStartRow + WireNr)].DisplayedText;
                        if (worksheet_Wires.Range["L" + (WireStartRow + WireNr)].DisplayedText != null) Current = worksheet_Wires.Range["L" + (WireStartRow + WireNr)].DisplayedText;
                        if (worksheet_Wires.Range["M" + (WireStartRow + WireNr)].DisplayedText != null) Power = worksheet_Wires.Range["M" + (WireStartRow + WireNr)].DisplayedText;
                        if (worksheet_Wires.Range["N" + (WireStartRow + WireNr)].DisplayedText != null) Mark = worksheet_Wires.Range["N" + (WireStartRow + WireNr)].DisplayedText;
                        if (worksheet_Wires.Range["O" + (WireStartRow + WireNr)].DisplayedText != null) Distance = worksheet_Wires.Range["O" + (WireStartRow + WireNr)].DisplayedText;
                        if (worksheet_Wires.Range["P" + (WireStartRow + WireNr)].DisplayedText != null) ConnectionPoints = worksheet_Wires.Range["P" + (WireStartRow + WireNr)].DisplayedText;
                        if (worksheet_Wires.Range["Q" + (WireStartRow + WireNr)].DisplayedText != null) Note = worksheet_Wires.Range["Q" + (WireStartRow + WireNr)].DisplayedText;
                        if (worksheet_Wires.Range["R" + (WireStartRow + WireNr)].DisplayedText != null) Comment = worksheet_Wires.Range["R" + (WireStartRow + WireNr)].DisplayedText;
                        // Wires need both PageID and WireID to parse as GUIDs. There is no branch
                        // that generates a WireID, so a row with a valid page but a blank or
                        // malformed WireID is dropped and counts toward the two-gap stop, unlike
                        // datapoints and interfaces.
                        if (Guid.TryParse(PageID, out _) && Guid.TryParse(WireID, out _))
                        {
                            Wire wire = new Wire();
                            wire.PageID = PageID;
                            wire.WireID = WireID;
                            wire.MakroID = MakroID;
                            wire.Key = Key;
                            wire.Counter = Counter;
                            wire.Startpoint = Startpoint;
                            wire.Function = Function;
                            // Consumer, read from column H, becomes a bool the same way: only the
                            // exact text "TRUE" yields true.
                            wire.Consumer = Consumer == "TRUE" ? true : false;
                            wire.Type = Type;
                            wire.Gauge = Gauge;
                            // Voltage, Current, Power and Distance are kept as displayed text, so
                            // values with units or separators are stored exactly as shown.
                            wire.Voltage = Voltage;
                            wire.Current = Current;
                            wire.Power = Power;
                            wire.Mark = Mark;
                            wire.Distance = Distance;
                            wire.ConnectionPoints = ConnectionPoints;
                            wire.Note = Note;
                            wire.Comment = Comment;
                            // Startpoint_ID and ComponentID have no sheet columns and are set to
                            // empty strings; the textual Startpoint from column F is held in its
                            // own property.
                            wire.Startpoint_ID = "";
                            wire.ComponentID = "";
                            list_Wire.Add(wire);
                            WireEmptyRows = 0;
                        }
                        else
                        {
                            // A rejected wire row increments the gap counter; two in a row end the
                            // wire scan.
                            WireEmptyRows++;
                        }
                        WireNr++;
                    }
                    // Interfaces are scanned last with the same row-3 start and two-gap rule,
                    // reading columns A to U.
                    int InterfaceNr = 0;
                    int InterfaceStartRow = 3;
                    int InterfaceEmptyRows = 0;
                    Worksheet worksheet_Interfaces = workbook.Worksheets["Interfaces"];
                    while (InterfaceEmptyRows < 2)
                    {
                        string PageID = "";
                        string InterfaceID = "";
                        string Key = "";
                        string Counter = "";
                        string Type = "";
                        string Alias = "";
                        string Protocol = "";
                        string Address = "";
                        string HardwareAddress = "";
                        string Gateway = "";
                        string Domainnamesystem_1 = "";
                        string Domainnamesystem_2 = "";
                        string Subnetmask = "";
                        string Group = "";
                        string Tag = "";
                        string Ports = "";
                        string Options = "";
                        string Login = "";
                        string Mark = "";
                        string Note = "";
                        string Comment = "";
                        // Column A is PageID and B is InterfaceID; this sheet has no MakroID
                        // column, so column C already holds Key.
                        if (worksheet_Interfaces.Range["A" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) PageID = worksheet_Interfaces.Range["A" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["B" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) InterfaceID = worksheet_Interfaces.Range["B" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["C" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) Key = worksheet_Interfaces.Range["C" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["D" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) Counter = worksheet_Interfaces.Range["D" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["E" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) Type = worksheet_Interfaces.Range["E" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["F" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) Alias = worksheet_Interfaces.Range["F" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["G" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) Protocol = worksheet_Interfaces.Range["G" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        // Address, HardwareAddress, Gateway, the two name-server values and
                        // Subnetmask are copied as displayed text with no format check.
                        if (worksheet_Interfaces.Range["H" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) Address = worksheet_Interfaces.Range["H" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["I" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) HardwareAddress = worksheet_Interfaces.Range["I" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["J" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) Gateway = worksheet_Interfaces.Range["J" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["K" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) Domainnamesystem_1 = worksheet_Interfaces.Range["K" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["L" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) Domainnamesystem_2 = worksheet_Interfaces.Range["L" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["M" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) Subnetmask = worksheet_Interfaces.Range["M" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["N" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) Group = worksheet_Interfaces.Range["N" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["O" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) Tag = worksheet_Interfaces.Range["O" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["P" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) Ports = worksheet_Interfaces.Range["P" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["Q" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) Options = worksheet_Interfaces.Range["Q" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["R" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) Login = worksheet_Interfaces.Range["R" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["S" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) Mark = worksheet_Interfaces.Range["S" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["T" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) Note = worksheet_Interfaces.Range["T" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        if (worksheet_Interfaces.Range["U" + (InterfaceStartRow + InterfaceNr)].DisplayedText != null) Comment = worksheet_Interfaces.Range["U" + (InterfaceStartRow + InterfaceNr)].DisplayedText;
                        // With both IDs valid, the row keeps its own InterfaceID, stored as
                        // written in column B.
                        if (Guid.TryParse(PageID, out _) && Guid.TryParse(InterfaceID, out _))
                        {
                            Interface @interface = new Interface();
                            @interface.PageID = PageID;
                            @interface.InterfaceID = InterfaceID;
                            @interface.Key = Key;
                            @interface.Counter = Counter;
                            @interface.Type = Type;
                            @interface.Alias = Alias;
                            @interface.Protocol = Protocol;
                            @interface.Address = Address;
                            @interface.HardwareAddress = HardwareAddress;
                            @interface.Gateway = Gateway;
                            @interface.Domainnamesystem_1 = Domainnamesystem_1;
                            @interface.Domainnamesystem_2 = Domainnamesystem_2;
                            @interface.Subnetmask = Subnetmask;
                            @interface.Group = Group;
                            @interface.Tag = Tag;
                            @interface.Ports = Ports;
                            @interface.Options = Options;
                            @interface.Login = Login;
                            @interface.Mark = Mark;
                            @interface.Note = Note;
                            @interface.Comment = Comment;
                            // No ComponentID is assigned in either interface branch.
                            list_Interface.Add(@interface);
                            InterfaceEmptyRows = 0;
                        }
                        else if (Guid.TryParse(PageID, out _))
                        {
                            // PageID valid but InterfaceID not: the row is kept with a new ID,
                            // mirroring the datapoint rule.
                            Interface @interface = new Interface();
                            @interface.PageID = PageID;
                            // The generated ID replaces whatever column B held.
                            @interface.InterfaceID = Guid.NewGuid().ToString();
                            @interface.Key = Key;
                            @interface.Counter = Counter;
                            @interface.Type = Type;
                            @interface.Alias = Alias;
                            @interface.Protocol = Protocol;
                            @interface.Address = Address;
                            @interface.HardwareAddress = HardwareAddress;
                            @interface.Gateway = Gateway;
                            @interface.Domainnamesystem_1 = Domainnamesystem_1;
                            @interface.Domainnamesystem_2 = Domainnamesystem_2;
                            @interface.Subnetmask = Subnetmask;
                            @interface.Group = Group;
                            @interface.Tag = Tag;
                            @interface.Ports = Ports;
                            @interface.Options = Options;
                            @interface.Login = Login;
                            @interface.Mark = Mark;
                            @interface.Note = Note;
                            @interface.Comment = Comment;
                            list_Interface.Add(@interface);
                            InterfaceEmptyRows = 0;
                        }
                        else
                        {
                            // Rows without a valid PageID are gaps here too, and two in a row end
                            // the last scan.
                            InterfaceEmptyRows++;
                        }
                        InterfaceNr++;
                    }
                    // Nothing reaches a database until all five sheets are parsed. The comparison
                    // is exact and case-sensitive; for any _source other than the two known
                    // strings, the parsed lists are dropped when the method returns.
                    if (_source == "DatabaseLocal")
                    {
                        // The database path is the local resource folder from the global settings
                        // plus the Article subfolder and Database.db3. The lists are passed by
                        // position in an order different from the parse order (articles,
                        // additional articles, interfaces, datapoints, wires), so any change to
                        // this call must keep each list in its matching parameter.
                        if_sqlite.Insert_All_Article(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", list_Article, list_AdditionalArticles, list_Interface, list_Datapoint, list_Wire);
                        // LoadLocal is called only after the insert returns without throwing; if
                        // the insert throws, control goes to the catch block and no reload
                        // happens.
                        LoadLocal();
                    }
                    // A separate if rather than else-if; since _source cannot equal both strings,
                    // at most one of the two branches runs per call.
                    if (_source == "DatabaseServer")
                    {
                        // Same insert against the server resource folder from the global settings,
                        // with the lists in the same positional order.
                        if_sqlite.Insert_All_Article(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", list_Article, list_AdditionalArticles, list_Interface, list_Datapoint, list_Wire);
                        // LoadServer follows the insert and is skipped when the insert throws.
                        LoadServer();
                    }
                }
            }
            catch (Exception ex)
            {
                // The wait cursor is cleared before the error box opens, so the user sees a normal
                // pointer while reading it.
                Mouse.OverrideCursor = null;
                // ex.ToString() puts the exception type, message and stack trace into the box, so
                // the full detail of a failure in the dialog, Spire or the database call is shown
                // to the user. The title comes from the error language key.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
            // Runs after a successful import, after Cancel in the file dialog and after the catch
            // block; on the error path the override is already null, so clearing it again has no
            // further effect.
            Mouse.OverrideCursor = null;
        }

    }
}
