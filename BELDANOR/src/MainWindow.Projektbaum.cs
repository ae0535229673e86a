/*
 * Exports the data of the selected ASP tree node into an Excel workbook that is built from a
 * template file. The handler loads the node's data through GetDataExport. It collects the
 * components together with the wires, interfaces, datapoints and two kinds of articles held by
 * components and modules, and puts them into one ordered collection per target worksheet. It then
 * asks the user for a target path, copies the template (an .xlsm is preferred, and the server
 * resource folder is checked before the local one) to that path, and loads the copy with
 * Spire.Xls. Each collection is written row by row, starting at row 3, into its own named
 * worksheet. The workbook is then recalculated and saved in the template's format, and the user
 * may open it. Any exception is shown in an error box, and the wait cursor is always cleared at
 * the end.
 */
using Microsoft.Win32;
using MahApps.Metro.Controls;
using BELDANOR.DragDrop;
using BELDANOR.StyleMessageBox;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Collections.ObjectModel;
using System.Windows;
using System.Linq;
using System.Windows.Input;
using Worksheet = Spire.Xls.Worksheet;
using RichText = Spire.Xls.RichText;
using Cursors = System.Windows.Input.Cursors;
using Cursor = System.Windows.Input.Cursor;
using MessageBoxResult = System.Windows.MessageBoxResult;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace BELDANOR;
/// <summary>
/// Interaktionslogik für MainWindow.xaml
/// </summary>

public partial class MainWindow : MetroWindow, IDropTarget, INotifyPropertyChanged
{
    //Exportiert asp nach Excel
    private void Docking_Projektbaum_Treeview_Context_ASP_Excel_Export_Click(object sender, RoutedEventArgs e)
    {
        // The try block covers everything from the node lookup to opening the saved file. A
        // failure in data loading, template selection, file copying, worksheet access or saving
        // therefore ends in the one error box at the bottom. The cursor reset after the catch runs
        // in every case, including a cancelled dialog or a caught exception.
        try
        {
            // The as-cast yields null when nothing is selected or when the selected item is not a
            // TreeNodeProject. The null check below then skips the whole export without any
            // message. Only nodes whose Function equals "ASP" exactly pass, because string == is
            // an ordinal, case-sensitive comparison, so "asp" would be ignored.
            TreeNodeProject CurrentNode = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

            // Export ASP
            if (CurrentNode != null && CurrentNode.Function == "ASP")
            {
                // Daten ASP laden
                BELDANOR.Classes.ExcelASP ExcelASPTreeNode = new BELDANOR.Classes.ExcelASP();
                // Everything below reads the components and moduls collections returned here, plus
                // KEY_ASP_NAME for the suggested file name. If either collection is null, the
                // first foreach over it throws, and the outer catch shows that as an error before
                // any dialog opens.
                ExcelASPTreeNode = GetDataExport(CurrentNode);
                // Six of these collections hold the final row order for one worksheet each:
                // components, Articles, AdditionalArticles, wires, datapoints and interfaces. In
                // the write loops further down, index i of a collection becomes worksheet row i +
                // 3, so the order built here is exactly the order in the sheet.
                ObservableCollection<BELDANOR.Classes.ExcelComponent> COL_ExportExcelComponents = new ObservableCollection<BELDANOR.Classes.ExcelComponent>();
                // The "H" article collection feeds the "Articles" worksheet. It receives component
                // articles first and module articles after them.
                ObservableCollection<BELDANOR.Classes.ExcelArticle> COL_ExportExcelHArticles = new ObservableCollection<BELDANOR.Classes.ExcelArticle>();
                // The "Z" article collection feeds the "AdditionalArticles" worksheet and is
                // filled in the same two-stage order as the "H" collection.
                ObservableCollection<BELDANOR.Classes.ExcelArticle> COL_ExportExcelZArticles = new ObservableCollection<BELDANOR.Classes.ExcelArticle>();
                ObservableCollection<BELDANOR.Classes.ExcelWire> COL_ExportExcelWires = new ObservableCollection<BELDANOR.Classes.ExcelWire>();
                ObservableCollection<BELDANOR.Classes.ExcelDatapoint> COL_ExportExcelDatapoints = new ObservableCollection<BELDANOR.Classes.ExcelDatapoint>();
                ObservableCollection<BELDANOR.Classes.ExcelModul> COL_ExportExcelModuls = new ObservableCollection<BELDANOR.Classes.ExcelModul>();
                ObservableCollection<BELDANOR.Classes.ExcelInterface> COL_ExportExcelInterfaces = new ObservableCollection<BELDANOR.Classes.ExcelInterface>();

                // Components
                foreach (BELDANOR.Classes.ExcelComponent TempComponents in ExcelASPTreeNode.components.OrderBy(s => s.system_name).ThenBy(s => s.key_component).ToList())
                {
                    // Components are sorted by system_name, then by key_component. LINQ OrderBy
                    // and ThenBy are stable, so components with equal keys keep the order that
                    // GetDataExport delivered. Example: (S2, K1), (S1, K9), (S1, K3) become S1/K3,
                    // S1/K9, S2/K1. Module entries are not added to this collection, so the
                    // Components sheet shows only components.
                    COL_ExportExcelComponents.Add(TempComponents);
                }

                // Wires
                List<BELDANOR.Classes.ExcelWire> TEMP_ExportExcelWires = new List<BELDANOR.Classes.ExcelWire>();
                // Wires are gathered from all components into one flat list before sorting. One
                // sort then orders them across components instead of keeping each component's
                // wires together. Only components are read here, so modules contribute no wires.
                foreach (BELDANOR.Classes.ExcelComponent TempComponents in ExcelASPTreeNode.components)
                {
                    foreach (BELDANOR.Classes.ExcelWire TempWires in TempComponents.wires)
                    {
                        // Example: component A holds wires w1 and w2 and component B holds w3, so
                        // the flat list is w1, w2, w3 before sorting. A component with an empty
                        // wires list adds nothing.
                        TEMP_ExportExcelWires.Add(TempWires);
                    }
                }
                // Wires are sorted by system_name, then key_component. With the default string
                // comparer, null keys sort before any non-null text, and wires with equal keys
                // keep their gathering order because the sort is stable.
                foreach (BELDANOR.Classes.ExcelWire TempWires in TEMP_ExportExcelWires.OrderBy(s => s.system_name).ThenBy(s => s.key_component).ToList())
                {
                    COL_ExportExcelWires.Add(TempWires);
                }

                // Interface
                List<BELDANOR.Classes.ExcelInterface> TEMP_ExportExcelInterfaces = new List<BELDANOR.Classes.ExcelInterface>();
                // Component interfaces and module interfaces are kept in two separate lists. This
                // lets the component part be sorted while the module part keeps its original
                // order.
                foreach (BELDANOR.Classes.ExcelComponent TempComponents in ExcelASPTreeNode.components)
                {
                    foreach (BELDANOR.Classes.ExcelInterface TempInterfaces in TempComponents.interfaces)
                    {
                        TEMP_ExportExcelInterfaces.Add(TempInterfaces);
                    }
                }
                List<BELDANOR.Classes.ExcelInterface> TEMP_ExportExcelModInterfaces = new List<BELDANOR.Classes.ExcelInterface>();
                // Interfaces of modules are collected here in module order and then in the order
                // each module holds them.
                foreach (BELDANOR.Classes.ExcelModul TempModul in ExcelASPTreeNode.moduls)
                {
                    foreach (BELDANOR.Classes.ExcelInterface TempInterfaces in TempModul.interfaces)
                    {
                        TEMP_ExportExcelModInterfaces.Add(TempInterfaces);
                    }
                }
                // Component interfaces are sorted by system_name and key_component and go into the
                // collection first.
                foreach (BELDANOR.Classes.ExcelInterface TempInterfaces in TEMP_ExportExcelInterfaces.OrderBy(s => s.system_name).ThenBy(s => s.key_component).ToList())
                {
                    COL_ExportExcelInterfaces.Add(TempInterfaces);
                }
                // Module interfaces are appended after the sorted component interfaces without any
                // sorting. Example: with three component interfaces and two module interfaces,
                // rows 3 to 5 of the Interfaces sheet hold the component entries and rows 6 and 7
                // hold the module entries.
                foreach (BELDANOR.Classes.ExcelInterface TempInterfaces in TEMP_ExportExcelModInterfaces)
                {
                    COL_ExportExcelInterfaces.Add(TempInterfaces);
                }

                //Datapoints
                List<BELDANOR.Classes.ExcelDatapoint> TEMP_ExportExcelDatapoints = new List<BELDANOR.Classes.ExcelDatapoint>();
                // Datapoints come only from components, using the same flatten-then-sort pattern
                // as wires, so they are ordered across all components at once.
                foreach (BELDANOR.Classes.ExcelComponent TempComponents in ExcelASPTreeNode.components)
                {
                    foreach (BELDANOR.Classes.ExcelDatapoint TempDatapoints in TempComponents.datapoints)
                    {
                        TEMP_ExportExcelDatapoints.Add(TempDatapoints);
                    }
                }
                // Datapoints use the same sort keys as components and wires, so rows of one system
                // and component stay next to each other in the sheet.
                foreach (BELDANOR.Classes.ExcelDatapoint TempDatapoints in TEMP_ExportExcelDatapoints.OrderBy(s => s.system_name).ThenBy(s => s.key_component).ToList())
                {
                    COL_ExportExcelDatapoints.Add(TempDatapoints);
                }

                // Articles
                List<BELDANOR.Classes.ExcelArticle> TEMP_ExportExcelHArticles = new List<BELDANOR.Classes.ExcelArticle>();
                // Component "H" articles are flattened first. Unlike the other kinds, articles are
                // later sorted by Manufacturer_Long instead of key_component.
                foreach (BELDANOR.Classes.ExcelComponent TempComponents in ExcelASPTreeNode.components)
                {
                    foreach (BELDANOR.Classes.ExcelArticle TempArticles in TempComponents.harticles)
                    {
                        TEMP_ExportExcelHArticles.Add(TempArticles);
                    }
                }
                // Component articles are ordered by system_name, then Manufacturer_Long. Articles
                // of the same system from the same manufacturer keep their gathering order.
                foreach (BELDANOR.Classes.ExcelArticle TempArticles in TEMP_ExportExcelHArticles.OrderBy(s => s.system_name).ThenBy(s => s.Manufacturer_Long).ToList())
                {
                    COL_ExportExcelHArticles.Add(TempArticles);
                }
                List<BELDANOR.Classes.ExcelArticle> TEMP_ExportExcelZArticles = new List<BELDANOR.Classes.ExcelArticle>();
                // Component "Z" articles are collected the same way as the "H" articles and feed
                // the AdditionalArticles sheet instead.
                foreach (BELDANOR.Classes.ExcelComponent TempComponents in ExcelASPTreeNode.components)
                {
                    foreach (BELDANOR.Classes.ExcelArticle TempArticles in TempComponents.zarticles)
                    {
                        TEMP_ExportExcelZArticles.Add(TempArticles);
                    }
                }
                foreach (BELDANOR.Classes.ExcelArticle TempArticles in TEMP_ExportExcelZArticles.OrderBy(s => s.system_name).ThenBy(s => s.Manufacturer_Long).ToList())
                {
                    COL_ExportExcelZArticles.Add(TempArticles);
                }
                List<BELDANOR.Classes.ExcelArticle> TEMP_ExportExcelHArticlesModul = new List<BELDANOR.Classes.ExcelArticle>();
                // Module "H" articles are sorted in their own list rather than merged with the
                // component articles. They therefore always follow every component article in the
                // Articles sheet.
                foreach (BELDANOR.Classes.ExcelModul TempModul in ExcelASPTreeNode.moduls)
                {
                    foreach (BELDANOR.Classes.ExcelArticle TempArticles in TempModul.harticles)
                    {
                        TEMP_ExportExcelHArticlesModul.Add(TempArticles);
                    }
                }
                foreach (BELDANOR.Classes.ExcelArticle TempArticles in TEMP_ExportExcelHArticlesModul.OrderBy(s => s.system_name).ThenBy(s => s.Manufacturer_Long).ToList())
                {
                    // Because this list is appended after the component articles, a module article
                    // with system name "A" still appears below a component article with system
                    // name "Z". Each part is sorted only within itself.
                    COL_ExportExcelHArticles.Add(TempArticles);
                }
                List<BELDANOR.Classes.ExcelArticle> TEMP_ExportExcelZArticlesModul = new List<BELDANOR.Classes.ExcelArticle>();
                // Module "Z" articles follow the same pattern: they are sorted among themselves
                // and appended after the component "Z" articles.
                foreach (BELDANOR.Classes.ExcelModul TempModul in ExcelASPTreeNode.moduls)
                {
                    foreach (BELDANOR.Classes.ExcelArticle TempArticles in TempModul.zarticles)
                    {
                        TEMP_ExportExcelZArticlesModul.Add(TempArticles);
                    }
                }
                foreach (BELDANOR.Classes.ExcelArticle TempArticles in TEMP_ExportExcelZArticlesModul.OrderBy(s => s.system_name).ThenBy(s => s.Manufacturer_Long).ToList())
                {
                    COL_ExportExcelZArticles.Add(TempArticles);
                }

                //--------------------------------------------------------------------------------------

                bool export_xlsm = false;
                // export_xlsm records whether the chosen template is macro-enabled. It drives the
                // dialog filter, the default extension and the save format, so the file extension
                // always matches the copied template content.
                string pfad_exportvorlage = "";
                // If the server resource folder holds either template, that folder wins, even when
                // the local folder holds an .xlsm. Within the server folder, the .xlsm is
                // preferred over the .xlsx.
                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Excel\\0_Export.xlsm") || File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Excel\\0_Export.xlsx"))
                {
                    if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Excel\\0_Export.xlsm"))
                    {
                        // The path is built by plain string concatenation, so
                        // Pfad_ResourcenXServer is expected to have no trailing backslash.
                        // Otherwise the path contains a doubled separator.
                        pfad_exportvorlage = G_Settings.G.Pfad_ResourcenXServer + "\\System\\Excel\\0_Export.xlsm";

                        export_xlsm = true;
                    }
                    else
                    {
                        // This branch is reached only when the server folder holds the .xlsx but
                        // not the .xlsm.
                        pfad_exportvorlage = G_Settings.G.Pfad_ResourcenXServer + "\\System\\Excel\\0_Export.xlsx";
                    }
                }
                else if (File.Exists(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Excel\\0_Export.xlsm"))
                {
                    // The local .xlsm is used only when the server folder holds neither template
                    // file.
                    pfad_exportvorlage = G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Excel\\0_Export.xlsm";

                    export_xlsm = true;
                }
                else
                {
                    // The local .xlsx is the last fallback, and its existence is not checked here.
                    // If it is missing, File.Copy below throws FileNotFoundException after the
                    // user has picked a path. The outer catch then reports it, and no export file
                    // is created.
                    pfad_exportvorlage = G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Excel\\0_Export.xlsx";
                }

                // ExcelDatei initialisieren
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                // The WinForms SaveFileDialog is used through the alias at the top of the file.
                // Its ShowDialog result is therefore compared with
                // System.Windows.Forms.DialogResult, not with the WPF bool result.
                saveFileDialog.Title = "Export";
                // The suggested name is derived from the node's KEY_ASP_NAME, e.g. "Export_"
                // followed by that key. The extension comes from DefaultExt when the user does not
                // type one.
                saveFileDialog.FileName = "Export_" + ExcelASPTreeNode.KEY_ASP_NAME;
                // ExpandEnvironmentVariables replaces %USERPROFILE% with the current user's
                // profile folder, so the dialog opens on that user's desktop folder.
                saveFileDialog.InitialDirectory = Environment.ExpandEnvironmentVariables("%USERPROFILE%\\Desktop");
                // The filter offers only the extension that matches the chosen template, so a
                // macro-enabled template cannot be saved under an .xlsx name through the filter.
                saveFileDialog.Filter = (export_xlsm == false) ? "Microsoft Excel-Arbeitsblatt (.xlsx)|*.xlsx" : "Microsoft Excel-Arbeitsblatt (.xlsm) | *.xlsm";
                saveFileDialog.FilterIndex = 1;
                // DefaultExt is appended when the typed file name has no extension, which keeps
                // the saved format and the extension consistent with export_xlsm.
                saveFileDialog.DefaultExt = (export_xlsm == false) ? ".xlsx" : ".xlsm";
                // RestoreDirectory makes the dialog put the process's current directory back after
                // it closes. Relative paths used elsewhere are then not affected by the folder the
                // user browsed to.
                saveFileDialog.RestoreDirectory = true;

                // On Cancel or on closing the dialog, nothing is written and the cursor is never
                // changed. Control falls through to the reset at the end of the method.
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The wait cursor applies across the application until Mouse.OverrideCursor is
                    // set back to null at the end of the method, which also happens after a caught
                    // exception.
                    Mouse.OverrideCursor = Cursors.Wait;

                    // Datei schon bereits im Zielverzeichnis vorhanden -> Löschen
                    if (File.Exists(saveFileDialog.FileName))
                    {
                        // File.Copy with two arguments throws when the destination already exists,
                        // so any existing target is deleted first. The dialog's default overwrite
                        // prompt has already asked the user. If the file is open in another
                        // program, Delete throws and the error box reports it.
                        File.Delete(saveFileDialog.FileName);
                    }

                    // Copy Exportvorlage in Zieldatei
                    File.Copy(pfad_exportvorlage, saveFileDialog.FileName);

                    // Excel-Dokument laden
                    Workbook excel_workbook = new Workbook();
                    // The workbook is loaded from the copied file, not from the template, so the
                    // template itself is never modified. The later save writes back to this same
                    // path.
                    excel_workbook.LoadFromFile(saveFileDialog.FileName);

                    // Components
                    Worksheet excel_worksheet_components = excel_workbook.Worksheets["Components"];
                    // Data starts at row 3, so rows 1 and 2 of the template sheet are left exactly
                    // as they are. The same offset is used for every worksheet below.
                    int excel_worksheet_components_row = 3;
                    // With an empty collection the loop does not run, and the sheet keeps only the
                    // template content.
                    for (int i = 0; i < COL_ExportExcelComponents.Count; i++)
                    {
                        // Cell addresses are built by string concatenation in A1 notation: for i =
                        // 0 this gives "A3", and for i = 4 it gives "A7". Every column in this
                        // sheet uses the same row expression.
                        RichText cell_system_name = excel_worksheet_components.Range["A" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_system_desription = excel_worksheet_components.Range["B" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_system_key = excel_worksheet_components.Range["C" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_store = excel_worksheet_components.Range["D" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_store_label = excel_worksheet_components.Range["E" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_page = excel_worksheet_components.Range["F" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_id = excel_worksheet_components.Range["G" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_macro_id = excel_worksheet_components.Range["H" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_key = excel_worksheet_components.Range["I" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_counter = excel_worksheet_components.Range["J" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_function = excel_worksheet_components.Range["K" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_installation = excel_worksheet_components.Range["L" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_function_place = excel_worksheet_components.Range["M" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_certification = excel_worksheet_components.Range["N" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_engraved = excel_worksheet_components.Range["O" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_symbol = excel_worksheet_components.Range["P" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_level = excel_worksheet_components.Range["Q" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_room = excel_worksheet_components.Range["R" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_segment = excel_worksheet_components.Range["S" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_local_key = excel_worksheet_components.Range["T" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_local_name = excel_worksheet_components.Range["U" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_local_description = excel_worksheet_components.Range["V" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_busdevice = excel_worksheet_components.Range["W" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_busaddress = excel_worksheet_components.Range["X" + (i + excel_worksheet_components_row)].RichText;
                        RichText cell_component_mark = excel_worksheet_components.Range["Y" + (i + excel_worksheet_components_row)].RichText;

                        // Each value is assigned through the cell's RichText.Text, so it is stored
                        // as text. Numeric-looking values such as counters or page IDs end up as
                        // text cells rather than numbers.
                        cell_system_name.Text = COL_ExportExcelComponents[i].system_name;
                        cell_system_desription.Text = COL_ExportExcelComponents[i].system_description;
                        cell_system_key.Text = COL_ExportExcelComponents[i].key_system;
                        // Column D receives key_component and column E receives
                        // key_component_label. The "store" part of the local names does not match
                        // the source fields, so the assignments are the reliable mapping.
                        cell_component_store.Text = COL_ExportExcelComponents[i].key_component;
                        cell_component_store_label.Text = COL_ExportExcelComponents[i].key_component_label;
                        cell_component_page.Text = COL_ExportExcelComponents[i].PageID;
                        cell_component_id.Text = COL_ExportExcelComponents[i].ComponentID;
                        // The Components sheet fills columns A to Y, one column per field, with no
                        // gaps. Adding a field means adding both a RichText lookup above and an
                        // assignment here with a new column letter.
                        cell_component_macro_id.Text = COL_ExportExcelComponents[i].MakroID;
                        cell_component_key.Text = COL_ExportExcelComponents[i].Key;
                        cell_component_counter.Text = COL_ExportExcelComponents[i].Counter;
                        cell_component_function.Text = COL_ExportExcelComponents[i].Function;
                        cell_component_installation.Text = COL_ExportExcelComponents[i].Installation;
                        cell_component_function_place.Text = COL_ExportExcelComponents[i].FunctionPlace;
                        cell_component_certification.Text = COL_ExportExcelComponents[i].TechnicalSpecification;
                        cell_component_engraved.Text = COL_ExportExcelComponents[i].Engraved;
                        cell_component_symbol.Text = COL_ExportExcelComponents[i].Symbol;
                        cell_component_level.Text = COL_ExportExcelComponents[i].Level;
                        cell_component_room.Text = COL_ExportExcelComponents[i].Room;
                        cell_component_segment.Text = COL_ExportExcelComponents[i].Segment;
                        cell_component_local_key.Text = COL_ExportExcelComponents[i].Local_System_Key;
                        cell_component_local_name.Text = COL_ExportExcelComponents[i].Local_System_Name;
                        cell_component_local_description.Text = COL_ExportExcelComponents[i].Local_System_Description;
                        // Booleans are written as the literal text "TRUE" or "FALSE", not as Excel
                        // boolean values. Formulas or macros in the template that test this column
                        // see text.
                        cell_component_busdevice.Text = (COL_ExportExcelComponents[i].BusDevice == false) ? "FALSE" : "TRUE";
                        cell_component_busaddress.Text = COL_ExportExcelComponents[i].BusAddress;
                        cell_component_mark.Text = COL_ExportExcelComponents[i].Mark;
                    }

                    // Articles
                    Worksheet excel_worksheet_articles = excel_workbook.Worksheets["Articles"];
                    // The Articles sheet receives the "H" collection, with component articles
                    // first and module articles after them, using the same start row of 3.
                    int excel_worksheet_articles_row = 3;
                    // The Articles and AdditionalArticles sheets use the same column layout, so a
                    // change to one column list here has to be repeated in the AdditionalArticles
                    // loop to keep both sheets aligned.
                    for (int i = 0; i < COL_ExportExcelHArticles.Count; i++)
                    {
                        RichText cell_system_name = excel_worksheet_articles.Range["A" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_system_desription = excel_worksheet_articles.Range["B" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_system_key = excel_worksheet_articles.Range["C" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_component_store = excel_worksheet_articles.Range["D" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_component_store_label = excel_worksheet_articles.Range["E" + (i + excel_worksheet_articles_row)].RichText;
                        // Column F holds the component function, read from the article's keyValues
                        // object rather than from a direct field of the article.
                        RichText cell_function = excel_worksheet_articles.Range["F" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_page_id = excel_worksheet_articles.Range["G" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_component_id = excel_worksheet_articles.Range["H" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_article_id = excel_worksheet_articles.Range["I" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_macro_id = excel_worksheet_articles.Range["J" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_link_id = excel_worksheet_articles.Range["K" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_name = excel_worksheet_articles.Range["L" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_description = excel_worksheet_articles.Range["M" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_grouparticle = excel_worksheet_articles.Range["N" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_manufacturer_long = excel_worksheet_articles.Range["O" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_manufacturer_short = excel_worksheet_articles.Range["P" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_supplier = excel_worksheet_articles.Range["Q" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_ean = excel_worksheet_articles.Range["R" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_ordernumber = excel_worksheet_articles.Range["S" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_unit = excel_worksheet_articles.Range["T" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_quantity = excel_worksheet_articles.Range["U" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_onsite = excel_worksheet_articles.Range["V" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_tendershort = excel_worksheet_articles.Range["W" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_tenderlong = excel_worksheet_articles.Range["X" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_tendergroup = excel_worksheet_articles.Range["Y" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_tendertype = excel_worksheet_articles.Range["Z" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_creator = excel_worksheet_articles.Range["AA" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_creator_date = excel_worksheet_articles.Range["AB" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_note = excel_worksheet_articles.Range["AC" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_comment = excel_worksheet_articles.Range["AD" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_mark = excel_worksheet_articles.Range["AE" + (i + excel_worksheet_articles_row)].RichText;
                        // Columns AF to AM hold four pairs of file function and file path,
                        // alternating: AF/AG for the first pair through AL/AM for the fourth.
                        RichText cell_file_function1 = excel_worksheet_articles.Range["AF" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_file_path1 = excel_worksheet_articles.Range["AG" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_file_function2 = excel_worksheet_articles.Range["AH" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_file_path2 = excel_worksheet_articles.Range["AI" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_file_function3 = excel_worksheet_articles.Range["AJ" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_file_path3 = excel_worksheet_articles.Range["AK" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_file_function4 = excel_worksheet_articles.Range["AL" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_file_path4 = excel_worksheet_articles.Range["AM" + (i + excel_worksheet_articles_row)].RichText;
                        // Column AN is skipped. FX1 to FX15 go into AO to BC, so whatever the
                        // template holds in column AN stays unchanged in every data row.
                        RichText cell_fx1 = excel_worksheet_articles.Range["AO" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_fx2 = excel_worksheet_articles.Range["AP" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_fx3 = excel_worksheet_articles.Range["AQ" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_fx4 = excel_worksheet_articles.Range["AR" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_fx5 = excel_worksheet_articles.Range["AS" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_fx6 = excel_worksheet_articles.Range["AT" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_fx7 = excel_worksheet_articles.Range["AU" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_fx8 = excel_worksheet_articles.Range["AV" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_fx9 = excel_worksheet_articles.Range["AW" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_fx10 = excel_worksheet_articles.Range["AX" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_fx11 = excel_worksheet_articles.Range["AY" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_fx12 = excel_worksheet_articles.Range["AZ" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_fx13 = excel_worksheet_articles.Range["BA" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_fx14 = excel_worksheet_articles.Range["BB" + (i + excel_worksheet_articles_row)].RichText;
                        RichText cell_fx15 = excel_worksheet_articles.Range["BC" + (i + excel_worksheet_articles_row)].RichText;

                        cell_system_name.Text = COL_ExportExcelHArticles[i].system_name;
                        cell_system_desription.Text = COL_ExportExcelHArticles[i].system_description;
                        cell_system_key.Text = COL_ExportExcelHArticles[i].key_system;
                        cell_component_store.Text = COL_ExportExcelHArticles[i].key_component;
                        cell_component_store_label.Text = COL_ExportExcelHArticles[i].key_component_label;
                        // If keyValues is null for an article, this line throws
                        // NullReferenceException. The outer catch reports it, and because saving
                        // is never reached, the file at the chosen path remains the unfilled copy
                        // of the template.
                        cell_function.Text = COL_ExportExcelHArticles[i].keyValues.KEY_COMPONENT_FUNCTION;
                        cell_page_id.Text = COL_ExportExcelHArticles[i].PageID;
                        cell_component_id.Text = COL_ExportExcelHArticles[i].ComponentID;
                        cell_article_id.Text = COL_ExportExcelHArticles[i].ArticleID;
                        cell_macro_id.Text = COL_ExportExcelHArticles[i].MakroID;
                        cell_link_id.Text = COL_ExportExcelHArticles[i].LinkID;
                        cell_name.Text = COL_ExportExcelHArticles[i].Name;
                        cell_description.Text = COL_ExportExcelHArticles[i].Description;
                        cell_grouparticle.Text = COL_ExportExcelHArticles[i].Group;
                        cell_manufacturer_long.Text = COL_ExportExcelHArticles[i].Manufacturer_Long;
                        cell_manufacturer_short.Text = COL_ExportExcelHArticles[i].Manufacturer_Short;
                        cell_supplier.Text = COL_ExportExcelHArticles[i].Supplier;
                        cell_ean.Text = COL_ExportExcelHArticles[i].EAN;
                        cell_ordernumber.Text = COL_ExportExcelHArticles[i].OrderNumber;
                        cell_unit.Text = COL_ExportExcelHArticles[i].Unit;
                        cell_quantity.Text = COL_ExportExcelHArticles[i].Quantity;
                        // OnSite is written as the text "TRUE" or "FALSE", like the other booleans
                        // in this export.
                        cell_onsite.Text = (COL_ExportExcelHArticles[i].OnSite == false) ? "FALSE" : "TRUE";
                        cell_tendershort.Text = COL_ExportExcelHArticles[i].Tender_Short;
                        cell_tenderlong.Text = COL_ExportExcelHArticles[i].Tender_Long;
                        cell_tendergroup.Text = COL_ExportExcelHArticles[i].Tender_Group;
                        cell_tendertype.Text = COL_ExportExcelHArticles[i].Tender_Type;
                        cell_creator.Text = COL_ExportExcelHArticles[i].Creator;
                        // CreatorDate is copied as the string held in the article, so its format
                        // is whatever that string contains. No date conversion happens here.
                        cell_creator_date.Text = COL_ExportExcelHArticles[i].CreatorDate;
                        cell_note.Text = COL_ExportExcelHArticles[i].Note;
                        cell_comment.Text = COL_ExportExcelHArticles[i].Comment;
                        cell_mark.Text = COL_ExportExcelHArticles[i].Mark;
                        // The file function and file path values are written in pairs. Keeping the
                        // pairs adjacent lets the template treat each pair of columns as a unit.
                        cell_file_function1.Text = COL_ExportExcelHArticles[i].File_Function_1;
                        cell_file_path1.Text = COL_ExportExcelHArticles[i].File_Path_1;
                        cell_file_function2.Text = COL_ExportExcelHArticles[i].File_Function_2;
                        cell_file_path2.Text = COL_ExportExcelHArticles[i].File_Path_2;
                        cell_file_function3.Text = COL_ExportExcelHArticles[i].File_Function_3;
                        cell_file_path3.Text = COL_ExportExcelHArticles[i].File_Path_3;
                        cell_file_function4.Text = COL_ExportExcelHArticles[i].File_Function_4;
                        cell_file_path4.Text = COL_ExportExcelHArticles[i].File_Path_4;
                        // FX1 to FX15 map in order onto AO to BC, so FX1 lands in AO and FX15
                        // lands in BC.
                        cell_fx1.Text = COL_ExportExcelHArticles[i].FX1;
                        cell_fx2.Text = COL_ExportExcelHArticles[i].FX2;
                        cell_fx3.Text = COL_ExportExcelHArticles[i].FX3;
                        cell_fx4.Text = COL_ExportExcelHArticles[i].FX4;
                        cell_fx5.Text = COL_ExportExcelHArticles[i].FX5;
                        cell_fx6.Text = COL_ExportExcelHArticles[i].FX6;
                        cell_fx7.Text = COL_ExportExcelHArticles[i].FX7;
                        cell_fx8.Text = COL_ExportExcelHArticles[i].FX8;
                        cell_fx9.Text = COL_ExportExcelHArticles[i].FX9;
                        cell_fx10.Text = COL_ExportExcelHArticles[i].FX10;
                        cell_fx11.Text = COL_ExportExcelHArticles[i].FX11;
                        cell_fx12.Text = COL_ExportExcelHArticles[i].FX12;
                        cell_fx13.Text = COL_ExportExcelHArticles[i].FX13;
                        cell_fx14.Text = COL_ExportExcelHArticles[i].FX14;
                        cell_fx15.Text = COL_ExportExcelHArticles[i].FX15;
                    }

                    // AdditionalArticles
                    Worksheet excel_worksheet_additionalarticles = excel_workbook.Worksheets["AdditionalArticles"];
                    // The AdditionalArticles sheet uses the same start row and the same columns as
                    // the Articles sheet, with the "Z" collection as its source.
                    int excel_worksheet_additionalarticles_row = 3;
                    // The "Z" collection holds component articles first and module articles after
                    // them, each part sorted by system_name and Manufacturer_Long.
                    for (int i = 0; i < COL_ExportExcelZArticles.Count; i++)
                    {
                        RichText cell_system_name = excel_worksheet_additionalarticles.Range["A" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_system_desription = excel_worksheet_additionalarticles.Range["B" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_system_key = excel_worksheet_additionalarticles.Range["C" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_component_store = excel_worksheet_additionalarticles.Range["D" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_component_store_label = excel_worksheet_additionalarticles.Range["E" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_function = excel_worksheet_additionalarticles.Range["F" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_page_id = excel_worksheet_additionalarticles.Range["G" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_component_id = excel_worksheet_additionalarticles.Range["H" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_article_id = excel_worksheet_additionalarticles.Range["I" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_macro_id = excel_worksheet_additionalarticles.Range["J" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_link_id = excel_worksheet_additionalarticles.Range["K" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_name = excel_worksheet_additionalarticles.Range["L" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_description = excel_worksheet_additionalarticles.Range["M" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_grouparticle = excel_worksheet_additionalarticles.Range["N" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_manufacturer_long = excel_worksheet_additionalarticles.Range["O" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_manufacturer_short = excel_worksheet_additionalarticles.Range["P" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_supplier = excel_worksheet_additionalarticles.Range["Q" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_ean = excel_worksheet_additionalarticles.Range["R" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_ordernumber = excel_worksheet_additionalarticles.Range["S" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_unit = excel_worksheet_additionalarticles.Range["T" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_quantity = excel_worksheet_additionalarticles.Range["U" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_onsite = excel_worksheet_additionalarticles.Range["V" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_tendershort = excel_worksheet_additionalarticles.Range["W" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_tenderlong = excel_worksheet_additionalarticles.Range["X" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_tendergroup = excel_worksheet_additionalarticles.Range["Y" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_tendertype = excel_worksheet_additionalarticles.Range["Z" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_creator = excel_worksheet_additionalarticles.Range["AA" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_creator_date = excel_worksheet_additionalarticles.Range["AB" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_note = excel_worksheet_additionalarticles.Range["AC" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_comment = excel_worksheet_additionalarticles.Range["AD" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_mark = excel_worksheet_additionalarticles.Range["AE" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_file_function1 = excel_worksheet_additionalarticles.Range["AF" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_file_path1 = excel_worksheet_additionalarticles.Range["AG" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_file_function2 = excel_worksheet_additionalarticles.Range["AH" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_file_path2 = excel_worksheet_additionalarticles.Range["AI" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_file_function3 = excel_worksheet_additionalarticles.Range["AJ" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_file_path3 = excel_worksheet_additionalarticles.Range["AK" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_file_function4 = excel_worksheet_additionalarticles.Range["AL" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_file_path4 = excel_worksheet_additionalarticles.Range["AM" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        // As in the Articles sheet, column AN is not written here, so FX1 starts
                        // at AO.
                        RichText cell_fx1 = excel_worksheet_additionalarticles.Range["AO" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_fx2 = excel_worksheet_additionalarticles.Range["AP" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_fx3 = excel_worksheet_additionalarticles.Range["AQ" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_fx4 = excel_worksheet_additionalarticles.Range["AR" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_fx5 = excel_worksheet_additionalarticles.Range["AS" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_fx6 = excel_worksheet_additionalarticles.Range["AT" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_fx7 = excel_worksheet_additionalarticles.Range["AU" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_fx8 = excel_worksheet_additionalarticles.Range["AV" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_fx9 = excel_worksheet_additionalarticles.Range["AW" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_fx10 = excel_worksheet_additionalarticles.Range["AX" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_fx11 = excel_worksheet_additionalarticles.Range["AY" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_fx12 = excel_worksheet_additionalarticles.Range["AZ" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_fx13 = excel_worksheet_additionalarticles.Range["BA" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_fx14 = excel_worksheet_additionalarticles.Range["BB" + (i + excel_worksheet_additionalarticles_row)].RichText;
                        RichText cell_fx15 = excel_worksheet_additionalarticles.Range["BC" + (i + excel_worksheet_additionalarticles_row)].RichText;

                        cell_system_name.Text = COL_ExportExcelZArticles[i].system_name;
                        cell_system_desription.Text = COL_ExportExcelZArticles[i].system_description;
                        cell_system_key.Text = COL_ExportExcelZArticles[i].key_system;
                        cell_component_store.Text = COL_ExportExcelZArticles[i].key_component;
                        cell_component_store_label.Text = COL_ExportExcelZArticles[i].key_component_label;
                        // This sheet also reads the function through keyValues, so a missing
                        // keyValues object fails the export here in the same way as in the
                        // Articles sheet.
                        cell_function.Text = COL_ExportExcelZArticles[i].keyValues.KEY_COMPONENT_FUNCTION;
                        cell_page_id.Text = COL_ExportExcelZArticles[i].PageID;
                        cell_component_id.Text = COL_ExportExcelZArticles[i].ComponentID;
                        cell_article_id.Text = COL_ExportExcelZArticles[i].ArticleID;
                        cell_macro_id.Text = COL_ExportExcelZArticles[i].MakroID;
                        cell_link_id.Text = COL_ExportExcelZArticles[i].LinkID;
                        cell_name.Text = COL_ExportExcelZArticles[i].Name;
                        cell_description.Text = COL_ExportExcelZArticles[i].Description;
                        cell_grouparticle.Text = COL_ExportExcelZArticles[i].Group;
                        cell_manufacturer_long.Text = COL_ExportExcelZArticles[i].Manufacturer_Long;
                        cell_manufacturer_short.Text = COL_ExportExcelZArticles[i].Manufacturer_Short;
                        cell_supplier.Text = COL_ExportExcelZArticles[i].Supplier;
                        cell_ean.Text = COL_ExportExcelZArticles[i].EAN;
                        cell_ordernumber.Text = COL_ExportExcelZArticles[i].OrderNumber;
                        cell_unit.Text = COL_ExportExcelZArticles[i].Unit;
                        cell_quantity.Text = COL_ExportExcelZArticles[i].Quantity;
                        // OnSite for additional articles is also written as text, keeping both
                        // article sheets consistent.
                        cell_onsite.Text = (COL_ExportExcelZArticles[i].OnSite == false) ? "FALSE" : "TRUE";
                        cell_tendershort.Text = COL_ExportExcelZArticles[i].Tender_Short;
                        cell_tenderlong.Text = COL_ExportExcelZArticles[i].Tender_Long;
                        cell_tendergroup.Text = COL_ExportExcelZArticles[i].Tender_Group;
                        cell_tendertype.Text = COL_ExportExcelZArticles[i].Tender_Type;
                        cell_creator.Text = COL_ExportExcelZArticles[i].Creator;
                        cell_creator_date.Text = COL_ExportExcelZArticles[i].CreatorDate;
                        cell_note.Text = COL_ExportExcelZArticles[i].Note;
                        cell_comment.Text = COL_ExportExcelZArticles[i].Comment;
                        cell_mark.Text = COL_ExportExcelZArticles[i].Mark;
                        cell_file_function1.Text = COL_ExportExcelZArticles[i].File_Function_1;
                        cell_file_path1.Text = COL_ExportExcelZArticles[i].File_Path_1;
                        cell_file_function2.Text = COL_ExportExcelZArticles[i].File_Function_2;
                        cell_file_path2.Text = COL_ExportExcelZArticles[i].File_Path_2;
                        cell_file_function3.Text = COL_ExportExcelZArticles[i].File_Function_3;
                        cell_file_path3.Text = COL_ExportExcelZArticles[i].File_Path_3;
                        cell_file_function4.Text = COL_ExportExcelZArticles[i].File_Function_4;
                        cell_file_path4.Text = COL_ExportExcelZArticles[i].File_Path_4;
                        cell_fx1.Text = COL_ExportExcelZArticles[i].FX1;
                        cell_fx2.Text = COL_ExportExcelZArticles[i].FX2;
                        cell_fx3.Text = COL_ExportExcelZArticles[i].FX3;
                        cell_fx4.Text = COL_ExportExcelZArticles[i].FX4;
                        cell_fx5.Text = COL_ExportExcelZArticles[i].FX5;
                        cell_fx6.Text = COL_ExportExcelZArticles[i].FX6;
                        cell_fx7.Text = COL_ExportExcelZArticles[i].FX7;
                        cell_fx8.Text = COL_ExportExcelZArticles[i].FX8;
                        cell_fx9.Text = COL_ExportExcelZArticles[i].FX9;
                        cell_fx10.Text = COL_ExportExcelZArticles[i].FX10;
                        cell_fx11.Text = COL_ExportExcelZArticles[i].FX11;
                        cell_fx12.Text = COL_ExportExcelZArticles[i].FX12;
                        cell_fx13.Text = COL_ExportExcelZArticles[i].FX13;
                        cell_fx14.Text = COL_ExportExcelZArticles[i].FX14;
                        cell_fx15.Text = COL_ExportExcelZArticles[i].FX15;
                    }

                    // Datapoints
                    Worksheet excel_worksheet_datapoints = excel_workbook.Worksheets["Datapoints"];
                    // The Datapoints sheet fills columns A to AC from the datapoints collected
                    // from components only. Rows start at 3 like the other sheets.
                    int excel_worksheet_datapoints_row = 3;
                    for (int i = 0; i < COL_ExportExcelDatapoints.Count; i++)
                    {
                        RichText cell_system_name = excel_worksheet_datapoints.Range["A" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_system_desription = excel_worksheet_datapoints.Range["B" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_system_key = excel_worksheet_datapoints.Range["C" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_component_store = excel_worksheet_datapoints.Range["D" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_component_store_label = excel_worksheet_datapoints.Range["E" + (i + excel_worksheet_datapoints_row)].RichText;
                        // Column F holds the owning component's function from keyValues, while
                        // column Q holds the datapoint's own Function field. These two columns are
                        // easy to confuse.
                        RichText cell_function_datapoint = excel_worksheet_datapoints.Range["F" + (i + excel_worksheet_datapoints_row)].RichText;
                        // Columns G and H receive the datapoint key and its label, written next to
                        // the component key and label in D and E.
                        RichText cell_store_datapoint = excel_worksheet_datapoints.Range["G" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_store_datapoint_label = excel_worksheet_datapoints.Range["H" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_page_id = excel_worksheet_datapoints.Range["I" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_component_id = excel_worksheet_datapoints.Range["J" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_datapoint_id = excel_worksheet_datapoints.Range["K" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_macro_id = excel_worksheet_datapoints.Range["L" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_datapoint_key = excel_worksheet_datapoints.Range["M" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_datapoint_counter = excel_worksheet_datapoints.Range["N" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_datapoint_type = excel_worksheet_datapoints.Range["O" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_datapoint_communication = excel_worksheet_datapoints.Range["P" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_datapoint_function = excel_worksheet_datapoints.Range["Q" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_datapoint_functionshort = excel_worksheet_datapoints.Range["R" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_datapoint_functionlong = excel_worksheet_datapoints.Range["S" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_datapoint_lvb = excel_worksheet_datapoints.Range["T" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_datapoint_signal = excel_worksheet_datapoints.Range["U" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_function_source = excel_worksheet_datapoints.Range["V" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_function_name = excel_worksheet_datapoints.Range["W" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_function_note = excel_worksheet_datapoints.Range["X" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_note = excel_worksheet_datapoints.Range["Y" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_comment = excel_worksheet_datapoints.Range["Z" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_mark = excel_worksheet_datapoints.Range["AA" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_hidden = excel_worksheet_datapoints.Range["AB" + (i + excel_worksheet_datapoints_row)].RichText;
                        RichText cell_option = excel_worksheet_datapoints.Range["AC" + (i + excel_worksheet_datapoints_row)].RichText;

                        cell_system_name.Text = COL_ExportExcelDatapoints[i].system_name;
                        cell_system_desription.Text = COL_ExportExcelDatapoints[i].system_description;
                        cell_system_key.Text = COL_ExportExcelDatapoints[i].key_system;
                        cell_component_store.Text = COL_ExportExcelDatapoints[i].key_component;
                        cell_component_store_label.Text = COL_ExportExcelDatapoints[i].key_component_label;
                        cell_function_datapoint.Text = COL_ExportExcelDatapoints[i].keyValues.KEY_COMPONENT_FUNCTION;
                        // key_datapoint and key_datapoint_label come directly from the datapoint
                        // object, unlike column F, which goes through keyValues.
                        cell_store_datapoint.Text = COL_ExportExcelDatapoints[i].key_datapoint;
                        cell_store_datapoint_label.Text = COL_ExportExcelDatapoints[i].key_datapoint_label;
                        cell_page_id.Text = COL_ExportExcelDatapoints[i].PageID;
                        cell_component_id.Text = COL_ExportExcelDatapoints[i].ComponentID;
                        cell_datapoint_id.Text = COL_ExportExcelDatapoints[i].DatapointID;
                        cell_macro_id.Text = COL_ExportExcelDatapoints[i].MakroID;
                        cell_datapoint_key.Text = COL_ExportExcelDatapoints[i].Key;
                        cell_datapoint_counter.Text = COL_ExportExcelDatapoints[i].Counter;
                        cell_datapoint_type.Text = COL_ExportExcelDatapoints[i].Type;
                        cell_datapoint_communication.Text = COL_ExportExcelDatapoints[i].Communication;
                        cell_datapoint_function.Text = COL_ExportExcelDatapoints[i].Function;
                        cell_datapoint_functionshort.Text = COL_ExportExcelDatapoints[i].FunctionShort;
                        cell_datapoint_functionlong.Text = COL_ExportExcelDatapoints[i].FunctionLong;
                        cell_datapoint_lvb.Text = COL_ExportExcelDatapoints[i].LVB;
                        cell_datapoint_signal.Text = COL_ExportExcelDatapoints[i].Signal;
                        cell_function_source.Text = COL_ExportExcelDatapoints[i].Function_Source;
                        cell_function_name.Text = COL_ExportExcelDatapoints[i].Function_Name;
                        cell_function_note.Text = COL_ExportExcelDatapoints[i].Function_Note;
                        cell_note.Text = COL_ExportExcelDatapoints[i].Note;
                        cell_comment.Text = COL_ExportExcelDatapoints[i].Comment;
                        cell_mark.Text = COL_ExportExcelDatapoints[i].Mark;
                        // Hidden is written as the text "TRUE" or "FALSE", so the template sees
                        // text in column AB.
                        cell_hidden.Text = (COL_ExportExcelDatapoints[i].Hidden == false) ? "FALSE" : "TRUE";
                        cell_option.Text = COL_ExportExcelDatapoints[i].Option;
                    }

                    // Wires
                    Worksheet excel_worksheet_wires = excel_workbook.Worksheets["Wires"];
                    // The Wires sheet fills columns A to Z from the wires collected from
                    // components, sorted by system_name and key_component.
                    int excel_worksheet_wires_row = 3;
                    for (int i = 0; i < COL_ExportExcelWires.Count; i++)
                    {
                        RichText cell_system_name = excel_worksheet_wires.Range["A" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_system_desription = excel_worksheet_wires.Range["B" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_system_key = excel_worksheet_wires.Range["C" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_component_store = excel_worksheet_wires.Range["D" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_component_store_label = excel_worksheet_wires.Range["E" + (i + excel_worksheet_wires_row)].RichText;
                        // Column F receives the component function through keyValues, while column
                        // N below receives the wire's own Function field.
                        RichText cell_wire_function = excel_worksheet_wires.Range["F" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_store_wire = excel_worksheet_wires.Range["G" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_page_id = excel_worksheet_wires.Range["H" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_wire_component_id = excel_worksheet_wires.Range["I" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_wire_id = excel_worksheet_wires.Range["J" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_macro_id = excel_worksheet_wires.Range["K" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_wire_key = excel_worksheet_wires.Range["L" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_wire_counter = excel_worksheet_wires.Range["M" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_function = excel_worksheet_wires.Range["N" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_type = excel_worksheet_wires.Range["O" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_gauge = excel_worksheet_wires.Range["P" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_startpoint = excel_worksheet_wires.Range["Q" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_consumer = excel_worksheet_wires.Range["R" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_voltage = excel_worksheet_wires.Range["S" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_current = excel_worksheet_wires.Range["T" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_power = excel_worksheet_wires.Range["U" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_distance = excel_worksheet_wires.Range["V" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_mark = excel_worksheet_wires.Range["W" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_connectionpoints = excel_worksheet_wires.Range["X" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_note = excel_worksheet_wires.Range["Y" + (i + excel_worksheet_wires_row)].RichText;
                        RichText cell_comment = excel_worksheet_wires.Range["Z" + (i + excel_worksheet_wires_row)].RichText;

                        cell_system_name.Text = COL_ExportExcelWires[i].system_name;
                        cell_system_desription.Text = COL_ExportExcelWires[i].system_description;
                        cell_system_key.Text = COL_ExportExcelWires[i].key_system;
                        cell_component_store.Text = COL_ExportExcelWires[i].key_component;
                        cell_component_store_label.Text = COL_ExportExcelWires[i].key_component_label;
                        cell_wire_function.Text = COL_ExportExcelWires[i].keyValues.KEY_COMPONENT_FUNCTION;
                        // Column G receives key_wire, the wire's own key, while column D receives
                        // the key of the owning component.
                        cell_store_wire.Text = COL_ExportExcelWires[i].key_wire;
                        cell_page_id.Text = COL_ExportExcelWires[i].PageID;
                        cell_wire_component_id.Text = COL_ExportExcelWires[i].ComponentID;
                        cell_wire_id.Text = COL_ExportExcelWires[i].WireID;
                        cell_macro_id.Text = COL_ExportExcelWires[i].MakroID;
                        cell_wire_key.Text = COL_ExportExcelWires[i].Key;
                        cell_wire_counter.Text = COL_ExportExcelWires[i].Counter;
                        cell_function.Text = COL_ExportExcelWires[i].Function;
                        cell_type.Text = COL_ExportExcelWires[i].Type;
                        cell_gauge.Text = COL_ExportExcelWires[i].Gauge;
                        cell_startpoint.Text = COL_ExportExcelWires[i].Startpoint;
                        // Consumer is the only boolean on the Wires sheet. It is written as the
                        // text "TRUE" or "FALSE" in column R.
                        cell_consumer.Text = (COL_ExportExcelWires[i].Consumer == false) ? "FALSE" : "TRUE";
                        // Voltage, current, power and distance are copied as strings, so no unit
                        // conversion or numeric formatting happens in this export.
                        cell_voltage.Text = COL_ExportExcelWires[i].Voltage;
                        cell_current.Text = COL_ExportExcelWires[i].Current;
                        cell_power.Text = COL_ExportExcelWires[i].Power;
                        cell_distance.Text = COL_ExportExcelWires[i].Distance;
                        cell_mark.Text = COL_ExportExcelWires[i].Mark;
                        cell_connectionpoints.Text = COL_ExportExcelWires[i].ConnectionPoints;
                        cell_note.Text = COL_ExportExcelWires[i].Note;
                        cell_comment.Text = COL_ExportExcelWires[i].Comment;
                    }

                    // Interface
                    Worksheet excel_worksheet_interfaces = excel_workbook.Worksheets["Interfaces"];
                    // The Interfaces sheet fills columns A to AC with sorted component interfaces
                    // followed by unsorted module interfaces.
                    int excel_worksheet_interfaces_row = 3;
                    for (int i = 0; i < COL_ExportExcelInterfaces.Count; i++)
                    {
                        RichText cell_system_name = excel_worksheet_interfaces.Range["A" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_system_desription = excel_worksheet_interfaces.Range["B" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_system_key = excel_worksheet_interfaces.Range["C" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_component_store = excel_worksheet_interfaces.Range["D" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_component_store_label = excel_worksheet_interfaces.Range["E" + (i + excel_worksheet_interfaces_row)].RichText;
                        // Column F holds the component function from keyValues, as on the other
                        // detail sheets. Module interfaces also need a keyValues object here.
                        RichText cell_interface_function = excel_worksheet_interfaces.Range["F" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_store_interfaces = excel_worksheet_interfaces.Range["G" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_page_id = excel_worksheet_interfaces.Range["H" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_interface_component_id = excel_worksheet_interfaces.Range["I" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_interface_id = excel_worksheet_interfaces.Range["J" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_interface_key = excel_worksheet_interfaces.Range["K" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_interface_counter = excel_worksheet_interfaces.Range["L" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_type = excel_worksheet_interfaces.Range["M" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_alias = excel_worksheet_interfaces.Range["N" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_protocol = excel_worksheet_interfaces.Range["O" + (i + excel_worksheet_interfaces_row)].RichText;
                        // Column P is filled from the interface's Address field.
                        RichText cell_ip_address = excel_worksheet_interfaces.Range["P" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_hardware_address = excel_worksheet_interfaces.Range["Q" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_gateway = excel_worksheet_interfaces.Range["R" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_domain_primary = excel_worksheet_interfaces.Range["S" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_domain_secondary = excel_worksheet_interfaces.Range["T" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_subnetmask = excel_worksheet_interfaces.Range["U" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_group = excel_worksheet_interfaces.Range["V" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_tag = excel_worksheet_interfaces.Range["W" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_ports = excel_worksheet_interfaces.Range["X" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_options = excel_worksheet_interfaces.Range["Y" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_login = excel_worksheet_interfaces.Range["Z" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_mark = excel_worksheet_interfaces.Range["AA" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_note = excel_worksheet_interfaces.Range["AB" + (i + excel_worksheet_interfaces_row)].RichText;
                        RichText cell_comment = excel_worksheet_interfaces.Range["AC" + (i + excel_worksheet_interfaces_row)].RichText;

                        cell_system_name.Text = COL_ExportExcelInterfaces[i].system_name;
                        cell_system_desription.Text = COL_ExportExcelInterfaces[i].system_description;
                        cell_system_key.Text = COL_ExportExcelInterfaces[i].key_system;
                        cell_component_store.Text = COL_ExportExcelInterfaces[i].key_component;
                        cell_component_store_label.Text = COL_ExportExcelInterfaces[i].key_component_label;
                        cell_interface_function.Text = COL_ExportExcelInterfaces[i].keyValues.KEY_COMPONENT_FUNCTION;
                        // key_interface goes into column G, next to the component key and label in
                        // D and E.
                        cell_store_interfaces.Text = COL_ExportExcelInterfaces[i].key_interface;
                        cell_page_id.Text = COL_ExportExcelInterfaces[i].PageID;
                        cell_interface_component_id.Text = COL_ExportExcelInterfaces[i].ComponentID;
                        cell_interface_id.Text = COL_ExportExcelInterfaces[i].InterfaceID;
                        cell_interface_key.Text = COL_ExportExcelInterfaces[i].Key;
                        cell_interface_counter.Text = COL_ExportExcelInterfaces[i].Counter;
                        cell_type.Text = COL_ExportExcelInterfaces[i].Type;
                        cell_alias.Text = COL_ExportExcelInterfaces[i].Alias;
                        cell_protocol.Text = COL_ExportExcelInterfaces[i].Protocol;
                        cell_ip_address.Text = COL_ExportExcelInterfaces[i].Address;
                        cell_hardware_address.Text = COL_ExportExcelInterfaces[i].HardwareAddress;
                        cell_gateway.Text = COL_ExportExcelInterfaces[i].Gateway;
                        // The two domain name system entries go into S and T in order:
                        // Domainnamesystem_1 in S and Domainnamesystem_2 in T.
                        cell_domain_primary.Text = COL_ExportExcelInterfaces[i].Domainnamesystem_1;
                        cell_domain_secondary.Text = COL_ExportExcelInterfaces[i].Domainnamesystem_2;
                        cell_subnetmask.Text = COL_ExportExcelInterfaces[i].Subnetmask;
                        cell_group.Text = COL_ExportExcelInterfaces[i].Group;
                        cell_tag.Text = COL_ExportExcelInterfaces[i].Tag;
                        cell_ports.Text = COL_ExportExcelInterfaces[i].Ports;
                        cell_options.Text = COL_ExportExcelInterfaces[i].Options;
                        // Login is copied as stored in the interface object and lands in column Z
                        // like every other text field.
                        cell_login.Text = COL_ExportExcelInterfaces[i].Login;
                        cell_mark.Text = COL_ExportExcelInterfaces[i].Mark;
                        cell_note.Text = COL_ExportExcelInterfaces[i].Note;
                        cell_comment.Text = COL_ExportExcelInterfaces[i].Comment;
                    }

                    // Datei fertigstellen und speichern
                    excel_workbook.CalculateAllValue();

                    // The formulas were recalculated just above, so values computed in the
                    // template from the new rows are stored with the file. For a macro-enabled
                    // template, the file is saved with the Xlsm2013 format, which matches the
                    // .xlsm extension chosen in the dialog.
                    if (export_xlsm == true)
                    {
                        excel_workbook.SaveToFile(saveFileDialog.FileName, Spire.Xls.FileFormat.Xlsm2013);
                    }
                    else
                    {
                        // The .xlsx case uses the single-argument SaveToFile overload and writes
                        // to the same path the template was copied to.
                        excel_workbook.SaveToFile(saveFileDialog.FileName);
                    }

                    // Message
                    if (XMessageBox.Show(Convert.ToString(if_languageConverter.ConvertInCode("LANG.IC.Open")), Convert.ToString(if_languageConverter.ConvertInCode("LANG.IC.OpenFileQ")), XMessageBoxType.ConfirmationWithYesNo) == MessageBoxResult.Yes)
                    {
                        // This inner try catches only Win32Exception from starting the file, so a
                        // problem there does not show the general error box. The export itself has
                        // already been saved at this point.
                        try
                        {
                            // The saved workbook path is handed to the shell, which opens it with
                            // the application associated with its extension.
                            ProcessStartInfo procInfo = new ProcessStartInfo(saveFileDialog.FileName);
                            // UseShellExecute must be true to open a document by its file
                            // association. Without it, Process.Start would try to run the workbook
                            // path as an executable.
                            procInfo.UseShellExecute = true;
                            // If no application is associated with the extension, Process.Start
                            // throws Win32Exception. The empty catch ignores it, and the saved
                            // file stays in place.
                            Process.Start(procInfo);
                        }
                        catch (System.ComponentModel.Win32Exception)
                        {
                        }
                    }

                    // A full garbage collection is requested after the export, when the workbook
                    // and the collections built above are no longer referenced by this method.
                    GC.Collect(); // collect the garbage
                             
                }
            }
        }
        catch (Exception ex)
        {
            // The error box shows ex.ToString(), which includes the exception type, message and
            // stack trace, under a title taken from the language key "LANG.IC.Error". Errors
            // before the dialog, such as a failing GetDataExport, are reported here in the same
            // way.
            XMessageBox.Show(Convert.ToString(if_languageConverter.ConvertInCode("LANG.IC.Error")), ex.ToString(), XMessageBoxType.Error);
        }
        
        // Mauszeiger normal
        this.Activate();
        // Clearing the override restores the normal cursor on every path: after a non-ASP
        // selection, a cancelled dialog, a completed export and a caught exception. Activate just
        // before this brings the main window back to the front after the dialogs or after the
        // workbook has been opened.
        Mouse.OverrideCursor = null;
    }
}
