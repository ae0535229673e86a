/*
 * Exports one project node of the project tree to an Excel workbook built from a template. For
 * each direct ASP child, GetDataExport returns an ExcelASP record. Its components and modules are
 * flattened into six row lists, one per worksheet, and each list is sorted within that ASP before
 * being appended. Spire.Xls then fills a copy of the template sheet by sheet, recalculates, saves
 * over the copy and offers to open it. The template found decides the dialog filter, default
 * extension and save format, so it is resolved before the dialog is built. On every exit the
 * window is reactivated and the wait cursor cleared.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.TextFormatting;
using ControlzEx.Theming;
using MahApps.Metro;
using MahApps.Metro.Behaviors;
using MahApps.Metro.Converters;
using MahApps.Metro.IconPacks;
using Newtonsoft.Json;
using org.matheval;
using BELDANOR;
using BELDANOR.Classes;
using BELDANOR.DragDrop;
using BELDANOR.Propertygrid;
using BELDANOR.StyleMessageBox;
using Spire.Pdf;
using Spire.Pdf.Conversion;
using Spire.Xls;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using System.Net.Http;
using System.Security.Cryptography;
using Microsoft.Win32;
using SharpVectors.Converters;
using System.Resources;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Text.Json;

namespace BELDANOR {
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : MahApps.Metro.Controls.MetroWindow, BELDANOR.DragDrop.IDropTarget, System.ComponentModel.INotifyPropertyChanged {
        
        
        /// <summary>
        /// Docking_Projektbaum_Treeview_Context_Project_Excel_Export_Click
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Project_Excel_Export_Click(object sender, System.Windows.RoutedEventArgs e) {
            // Everything from the node lookup to opening the saved file runs in one try block. A
            // failure at any step, such as a missing template, a locked target file or a missing
            // worksheet, ends the export with an error box. The Activate call and cursor reset
            // after the catch run whether the export succeeded, failed or was skipped.
            try {
                BELDANOR.TreeNodeProject selectedNode;
                // The as-cast yields null when nothing is selected or when the selected item is
                // not a TreeNodeProject. The null check below then skips the whole export without
                // any message.
                selectedNode = this.Docking_Projektbaum_Treeview.SelectedItem as BELDANOR.TreeNodeProject;
                if ((selectedNode != null)) {
                    // Only nodes whose Function is exactly "Project" are exported. String == is
                    // ordinal and case-sensitive, so "project" or any other node type falls
                    // through silently to the Activate and cursor reset at the end.
                    if ((selectedNode.Function == "Project")) {
                        System.Collections.Generic.List<BELDANOR.Classes.ExcelASP> if_main_defines;
                        // Holds one ExcelASP per qualifying child, in the order the children
                        // appear under the project node. That order later decides the block order
                        // on every worksheet.
                        if_main_defines = new System.Collections.Generic.List<BELDANOR.Classes.ExcelASP>();
                        // Only direct children are examined. An ASP node nested under another
                        // child is not exported, and children with any other Function value are
                        // skipped.
                        foreach (BELDANOR.TreeNodeProject i_knoten in selectedNode.Children) {
                            if ((i_knoten.Function == "ASP")) {
                                // GetDataExport turns one ASP tree node into the export record.
                                // The record's components and moduls collections are the only
                                // sources for all six worksheets below.
                                if_main_defines.Add(this.GetDataExport(i_knoten));
                            }
                        }
                        System.Collections.ObjectModel.ObservableCollection<BELDANOR.Classes.ExcelComponent> if_liste_komponenten;
                        // These six collections are the final row sources, one per worksheet. They
                        // are filled ASP by ASP, so on each sheet all rows of the first ASP
                        // precede those of the second. An empty project yields six empty lists and
                        // a saved template with no data rows added.
                        if_liste_komponenten = new System.Collections.ObjectModel.ObservableCollection<BELDANOR.Classes.ExcelComponent>();
                        System.Collections.ObjectModel.ObservableCollection<BELDANOR.Classes.ExcelArticle> if_liste_harticel;
                        if_liste_harticel = new System.Collections.ObjectModel.ObservableCollection<BELDANOR.Classes.ExcelArticle>();
                        System.Collections.ObjectModel.ObservableCollection<BELDANOR.Classes.ExcelArticle> if_liste_zarticel;
                        if_liste_zarticel = new System.Collections.ObjectModel.ObservableCollection<BELDANOR.Classes.ExcelArticle>();
                        System.Collections.ObjectModel.ObservableCollection<BELDANOR.Classes.ExcelWire> if_liste_kabel;
                        if_liste_kabel = new System.Collections.ObjectModel.ObservableCollection<BELDANOR.Classes.ExcelWire>();
                        System.Collections.ObjectModel.ObservableCollection<BELDANOR.Classes.ExcelDatapoint> if_liste_datenpunkte;
                        if_liste_datenpunkte = new System.Collections.ObjectModel.ObservableCollection<BELDANOR.Classes.ExcelDatapoint>();
                        System.Collections.ObjectModel.ObservableCollection<BELDANOR.Classes.ExcelInterface> if_liste_interface;
                        if_liste_interface = new System.Collections.ObjectModel.ObservableCollection<BELDANOR.Classes.ExcelInterface>();
                        // Sorting happens only inside one ASP, never across ASPs. With ASPs A then
                        // B, the Components sheet shows A's components sorted, then B's sorted,
                        // even if all of B's system_name values sort before A's.
                        foreach (BELDANOR.Classes.ExcelASP knoten in if_main_defines) {
                            System.Collections.Generic.List<BELDANOR.Classes.ExcelComponent> if_list_component;
                            // The components are copied into a plain List before sorting. OrderBy
                            // returns a new sequence, so knoten.components keeps its original
                            // order either way.
                            if_list_component = new System.Collections.Generic.List<BELDANOR.Classes.ExcelComponent>();
                            foreach (BELDANOR.Classes.ExcelComponent artikel in knoten.components) {
                                if_list_component.Add(artikel);
                            }
                            // Sorts by system_name, then key_component, using the default
                            // culture-sensitive string comparer, which puts null strings first.
                            // OrderBy is stable, so entries equal on both keys keep their
                            // collection order. Example: (S1,K2), (S1,K1), (S0,K9) become (S0,K9),
                            // (S1,K1), (S1,K2).
                            if_list_component = if_list_component.OrderBy((s) => s.system_name).ThenBy((s) => s.key_component).ToList();
                            // Appends this ASP's sorted block to the shared list. Earlier ASPs'
                            // blocks stay where they are.
                            foreach (BELDANOR.Classes.ExcelComponent artikel in if_list_component) {
                                if_liste_komponenten.Add(artikel);
                            }
                            System.Collections.Generic.List<BELDANOR.Classes.ExcelWire> if_list_wires;
                            if_list_wires = new System.Collections.Generic.List<BELDANOR.Classes.ExcelWire>();
                            // Wires from every component of this ASP are pooled into one list
                            // before sorting. After the sort, wires of different components
                            // interleave by system_name and key_component instead of staying
                            // grouped under their owning component. A component with an empty
                            // wires collection contributes nothing.
                            foreach (BELDANOR.Classes.ExcelComponent i_komponente in knoten.components) {
                                foreach (BELDANOR.Classes.ExcelWire artikel in i_komponente.wires) {
                                    if_list_wires.Add(artikel);
                                }
                            }
                            // Same two sort keys as for components, read from each wire's own
                            // system_name and key_component fields rather than from the owning
                            // component.
                            if_list_wires = if_list_wires.OrderBy((s) => s.system_name).ThenBy((s) => s.key_component).ToList();
                            // Appends the sorted wires of this ASP after those of earlier ASPs.
                            foreach (BELDANOR.Classes.ExcelWire artikel in if_list_wires) {
                                if_liste_kabel.Add(artikel);
                            }
                            System.Collections.Generic.List<BELDANOR.Classes.ExcelInterface> if_list_interfaces;
                            if_list_interfaces = new System.Collections.Generic.List<BELDANOR.Classes.ExcelInterface>();
                            System.Collections.Generic.List<BELDANOR.Classes.ExcelInterface> if_list_interfaces2;
                            // Two lists are kept because component interfaces get sorted while
                            // module interfaces are appended afterwards in their original
                            // collection order.
                            if_list_interfaces2 = new System.Collections.Generic.List<BELDANOR.Classes.ExcelInterface>();
                            // Component interfaces are pooled across all components of the ASP,
                            // like wires, so the sort mixes interfaces of different components.
                            foreach (BELDANOR.Classes.ExcelComponent i_komponente in knoten.components) {
                                foreach (BELDANOR.Classes.ExcelInterface artikel in i_komponente.interfaces) {
                                    if_list_interfaces.Add(artikel);
                                }
                            }
                            // Module interfaces come from knoten.moduls. Modules feed only the
                            // Interfaces, Articles and AdditionalArticles sheets here, never the
                            // Components, Wires or Datapoints sheets.
                            foreach (BELDANOR.Classes.ExcelModul i_modul in knoten.moduls) {
                                foreach (BELDANOR.Classes.ExcelInterface artikel in i_modul.interfaces) {
                                    if_list_interfaces2.Add(artikel);
                                }
                            }
                            // Only the component interfaces are sorted. Within one ASP, the
                            // Interfaces sheet shows this sorted block first, followed by the
                            // module interfaces in unsorted order.
                            if_list_interfaces = if_list_interfaces.OrderBy((s) => s.system_name).ThenBy((s) => s.key_component).ToList();
                            foreach (BELDANOR.Classes.ExcelInterface artikel in if_list_interfaces) {
                                if_liste_interface.Add(artikel);
                            }
                            // Module interfaces are appended after the sorted component
                            // interfaces, without any ordering applied.
                            foreach (BELDANOR.Classes.ExcelInterface artikel in if_list_interfaces2) {
                                if_liste_interface.Add(artikel);
                            }
                            System.Collections.Generic.List<BELDANOR.Classes.ExcelDatapoint> if_list_dp;
                            if_list_dp = new System.Collections.Generic.List<BELDANOR.Classes.ExcelDatapoint>();
                            // Datapoints follow the same pool-then-sort pattern as wires.
                            // Datapoints of different components therefore mix under the shared
                            // keys system_name and key_component.
                            foreach (BELDANOR.Classes.ExcelComponent i_komponente in knoten.components) {
                                foreach (BELDANOR.Classes.ExcelDatapoint artikel in i_komponente.datapoints) {
                                    if_list_dp.Add(artikel);
                                }
                            }
                            // Example: datapoints (S2,K1) of one component and (S1,K3) of another
                            // come out as (S1,K3), (S2,K1), regardless of which component was
                            // visited first.
                            if_list_dp = if_list_dp.OrderBy((s) => s.system_name).ThenBy((s) => s.key_component).ToList();
                            foreach (BELDANOR.Classes.ExcelDatapoint artikel in if_list_dp) {
                                if_liste_datenpunkte.Add(artikel);
                            }
                            System.Collections.Generic.List<BELDANOR.Classes.ExcelArticle> if_list_harticel;
                            if_list_harticel = new System.Collections.Generic.List<BELDANOR.Classes.ExcelArticle>();
                            // Gathers the harticles of all components of this ASP. They end up on
                            // the Articles sheet.
                            foreach (BELDANOR.Classes.ExcelComponent i_komponente in knoten.components) {
                                foreach (BELDANOR.Classes.ExcelArticle artikel in i_komponente.harticles) {
                                    if_list_harticel.Add(artikel);
                                }
                            }
                            // Articles use Manufacturer_Long instead of key_component as the
                            // second key. Within one system_name the rows are therefore grouped by
                            // manufacturer name, and articles of equal system and manufacturer
                            // keep their gathering order.
                            if_list_harticel = if_list_harticel.OrderBy((s) => s.system_name).ThenBy((s) => s.Manufacturer_Long).ToList();
                            foreach (BELDANOR.Classes.ExcelArticle artikel in if_list_harticel) {
                                if_liste_harticel.Add(artikel);
                            }
                            System.Collections.Generic.List<BELDANOR.Classes.ExcelArticle> if_list_zarticel;
                            if_list_zarticel = new System.Collections.Generic.List<BELDANOR.Classes.ExcelArticle>();
                            // The zarticles go through the same steps as the harticles but land in
                            // if_liste_zarticel, which feeds the AdditionalArticles sheet.
                            foreach (BELDANOR.Classes.ExcelComponent i_komponente in knoten.components) {
                                foreach (BELDANOR.Classes.ExcelArticle artikel in i_komponente.zarticles) {
                                    if_list_zarticel.Add(artikel);
                                }
                            }
                            // Same keys as the harticles: system_name, then Manufacturer_Long.
                            if_list_zarticel = if_list_zarticel.OrderBy((s) => s.system_name).ThenBy((s) => s.Manufacturer_Long).ToList();
                            foreach (BELDANOR.Classes.ExcelArticle artikel in if_list_zarticel) {
                                if_liste_zarticel.Add(artikel);
                            }
                            System.Collections.Generic.List<BELDANOR.Classes.ExcelArticle> if_list_modul_harticel;
                            if_list_modul_harticel = new System.Collections.Generic.List<BELDANOR.Classes.ExcelArticle>();
                            // Module harticles are sorted on their own and appended after the
                            // component harticles of the same ASP. Per ASP, the Articles sheet
                            // shows a sorted component block, then a sorted module block; the two
                            // blocks are never merged into a single order.
                            foreach (BELDANOR.Classes.ExcelModul i_Modul in knoten.moduls) {
                                foreach (BELDANOR.Classes.ExcelArticle artikel in i_Modul.harticles) {
                                    if_list_modul_harticel.Add(artikel);
                                }
                            }
                            // Example: component articles with system_name Z and module articles
                            // with system_name A still appear with Z first, because the module
                            // block is appended after the component block.
                            if_list_modul_harticel = if_list_modul_harticel.OrderBy((s) => s.system_name).ThenBy((s) => s.Manufacturer_Long).ToList();
                            foreach (BELDANOR.Classes.ExcelArticle artikel in if_list_modul_harticel) {
                                if_liste_harticel.Add(artikel);
                            }
                            System.Collections.Generic.List<BELDANOR.Classes.ExcelArticle> if_list_modul_zarticel;
                            if_list_modul_zarticel = new System.Collections.Generic.List<BELDANOR.Classes.ExcelArticle>();
                            // Same split for zarticles: module zarticles form their own sorted
                            // block after the component zarticles of this ASP.
                            foreach (BELDANOR.Classes.ExcelModul i_Modul in knoten.moduls) {
                                foreach (BELDANOR.Classes.ExcelArticle artikel in i_Modul.zarticles) {
                                    if_list_modul_zarticel.Add(artikel);
                                }
                            }
                            // Sorted by system_name, then Manufacturer_Long, and appended to the
                            // AdditionalArticles source list.
                            if_list_modul_zarticel = if_list_modul_zarticel.OrderBy((s) => s.system_name).ThenBy((s) => s.Manufacturer_Long).ToList();
                            foreach (BELDANOR.Classes.ExcelArticle artikel in if_list_modul_zarticel) {
                                if_liste_zarticel.Add(artikel);
                            }
                        }
                        bool if_export_ist_macro;
                        // Tells whether the chosen template is a macro workbook. It later sets the
                        // dialog filter, the default extension and the SaveToFile overload, so all
                        // three follow the template's extension.
                        if_export_ist_macro = false;
                        string if_excel_vorlage_path;
                        if_excel_vorlage_path = "";
                        // Search order: the server resource folder wins if it holds either
                        // template, preferring .xlsm over .xlsx. Only when the server has neither
                        // is the local folder tried, again .xlsm first. Example: a server .xlsx
                        // plus a local .xlsm selects the server .xlsx, and the macro flag stays
                        // false.
                        if ((System.IO.File.Exists(G_Settings.G.Pfad_ResourcenXServer + @"\System\Excel\0_Export.xlsm") || System.IO.File.Exists(G_Settings.G.Pfad_ResourcenXServer + @"\System\Excel\0_Export.xlsx"))) {
                            // Inside the server branch, a present .xlsm takes precedence even when
                            // an .xlsx sits beside it.
                            if (System.IO.File.Exists(G_Settings.G.Pfad_ResourcenXServer + @"\System\Excel\0_Export.xlsm")) {
                                if_excel_vorlage_path = G_Settings.G.Pfad_ResourcenXServer + @"\System\Excel\0_Export.xlsm";
                                if_export_ist_macro = true;
                            }
                            else {
                                if_excel_vorlage_path = G_Settings.G.Pfad_ResourcenXServer + @"\System\Excel\0_Export.xlsx";
                            }
                        }
                        else if (System.IO.File.Exists(G_Settings.G.Pfad_ResourcenXLocal + @"\System\Excel\0_Export.xlsm")) {
                            if_excel_vorlage_path = G_Settings.G.Pfad_ResourcenXLocal + @"\System\Excel\0_Export.xlsm";
                            if_export_ist_macro = true;
                        }
                        else {
                            // The local .xlsx is the last fallback and is taken without an
                            // existence check. If it is absent, File.Copy below throws and the
                            // catch shows the error.
                            if_excel_vorlage_path = G_Settings.G.Pfad_ResourcenXLocal + @"\System\Excel\0_Export.xlsx";
                        }
                        System.Windows.Forms.SaveFileDialog if_sfdlg_verlassen;
                        // A WinForms SaveFileDialog is used from this WPF window. ShowDialog
                        // returns a WinForms DialogResult, which is compared below.
                        if_sfdlg_verlassen = new System.Windows.Forms.SaveFileDialog();
                        if_sfdlg_verlassen.Title = "Export";
                        // Proposes "Export_" followed by the selected project node's Name as the
                        // file name.
                        if_sfdlg_verlassen.FileName = ("Export_" + selectedNode.Name);
                        if_sfdlg_verlassen.InitialDirectory = @"%USERPROFILE%\Desktop";
                        // The filter offers a single entry matching the template's extension, so
                        // the saved file keeps the template's type. FilterIndex 1 selects that
                        // only entry.
                        if_sfdlg_verlassen.Filter = if_export_ist_macro ? "Microsoft Excel-Arbeitsblatt (.xlsm) | *.xlsm" : "Microsoft Excel-Arbeitsblatt (.xlsx)|*.xlsx";
                        if_sfdlg_verlassen.FilterIndex = 1;
                        // DefaultExt is appended when the user types a name without an extension,
                        // so the target keeps the template's extension.
                        if_sfdlg_verlassen.DefaultExt = if_export_ist_macro ? ".xlsm" : ".xlsx";
                        // RestoreDirectory makes the dialog restore the process's current
                        // directory after it closes, so later relative paths are not redirected to
                        // the folder the user picked.
                        if_sfdlg_verlassen.RestoreDirectory = true;
                        // Cancelling ends the export without touching any file. The wait cursor is
                        // set only after confirmation, so it never shows while the user is
                        // choosing a name.
                        if (if_sfdlg_verlassen.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                            if (System.IO.File.Exists(if_sfdlg_verlassen.FileName)) {
                                // An existing target is removed first because File.Copy without
                                // the overwrite flag throws when the destination exists. The
                                // dialog's default overwrite prompt has already asked the user. A
                                // file locked by another process makes Delete throw, which lands
                                // in the catch.
                                System.IO.File.Delete(if_sfdlg_verlassen.FileName);
                            }
                            // The template is copied to the target, so the workbook loaded next
                            // starts from the template's sheets, header rows and formatting. The
                            // template itself is only read, never written.
                            System.IO.File.Copy(if_excel_vorlage_path, if_sfdlg_verlassen.FileName);
                            Spire.Xls.Workbook theWorkbook;
                            theWorkbook = new Spire.Xls.Workbook();
                            // Loads the copy into memory. All following edits stay in memory until
                            // SaveToFile writes them back to this same path.
                            theWorkbook.LoadFromFile(if_sfdlg_verlassen.FileName);
                            Spire.Xls.Worksheet sheet;
                            // Worksheets are looked up by name, so the template must provide
                            // sheets named Components, Articles, AdditionalArticles, Datapoints,
                            // Wires and Interfaces. A missing or renamed sheet makes the export
                            // fail into the catch.
                            sheet = theWorkbook.Worksheets["Components"];
                            int dataHeaderLines;
                            // This is the first Excel data row number. List index 0 is written to
                            // row 3, so rows 1 and 2 keep what the template has there. Example:
                            // the fifth component, index 4, lands in A7 through Y7.
                            dataHeaderLines = 3;
                            int row;
                            // Writes one row per component into columns A to Y. Each cell is
                            // addressed by concatenating the column letter with the computed row
                            // number, such as "D" and 3 giving "D3".
                            for (row = 0; (row < if_liste_komponenten.Count); row++) {
                                // Every cell is written through its RichText.Text, so each value,
                                // including Counter and Level, is stored as a string. The
                                // template's cell formatting stays in place.
                                Spire.Xls.RichText r_system_name = sheet.Range[("A" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_system_description = sheet.Range[("B" + (row + dataHeaderLines).ToString())].RichText;
                                // Columns A to E hold the same five fields on all six sheets:
                                // system_name, system_description, key_system, key_component and
                                // key_component_label.
                                Spire.Xls.RichText r_key_system = sheet.Range[("C" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_key_component = sheet.Range[("D" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_key_component_label = sheet.Range[("E" + (row + dataHeaderLines).ToString())].RichText;
                                // PageID, ComponentID and MakroID sit in F, G and H here. On the
                                // other sheets these identifiers shift right, because column F
                                // there carries KEY_COMPONENT_FUNCTION and G the sheet's own key
                                // field.
                                Spire.Xls.RichText r_PageID = sheet.Range[("F" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_ComponentID = sheet.Range[("G" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_MakroID = sheet.Range[("H" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Key = sheet.Range[("I" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Counter = sheet.Range[("J" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Function = sheet.Range[("K" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Installation = sheet.Range[("L" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FunctionPlace = sheet.Range[("M" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_TechnicalSpecification = sheet.Range[("N" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Engraved = sheet.Range[("O" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Symbol = sheet.Range[("P" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Level = sheet.Range[("Q" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Room = sheet.Range[("R" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Segment = sheet.Range[("S" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Local_System_Key = sheet.Range[("T" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Local_System_Name = sheet.Range[("U" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Local_System_Description = sheet.Range[("V" + (row + dataHeaderLines).ToString())].RichText;
                                // BusDevice in column W is the one boolean column of this sheet.
                                Spire.Xls.RichText r_BusDevice = sheet.Range[("W" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_BusAddress = sheet.Range[("X" + (row + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Mark = sheet.Range[("Y" + (row + dataHeaderLines).ToString())].RichText;
                                // Fields are copied one to one into the ranges fetched above. A
                                // new template column needs both a range line and an assignment,
                                // with its letter kept in step with the template's header row.
                                r_system_name.Text = if_liste_komponenten[row].system_name;
                                r_system_description.Text = if_liste_komponenten[row].system_description;
                                r_key_system.Text = if_liste_komponenten[row].key_system;
                                r_key_component.Text = if_liste_komponenten[row].key_component;
                                r_key_component_label.Text = if_liste_komponenten[row].key_component_label;
                                r_PageID.Text = if_liste_komponenten[row].PageID;
                                r_ComponentID.Text = if_liste_komponenten[row].ComponentID;
                                r_MakroID.Text = if_liste_komponenten[row].MakroID;
                                r_Key.Text = if_liste_komponenten[row].Key;
                                r_Counter.Text = if_liste_komponenten[row].Counter;
                                r_Function.Text = if_liste_komponenten[row].Function;
                                r_Installation.Text = if_liste_komponenten[row].Installation;
                                r_FunctionPlace.Text = if_liste_komponenten[row].FunctionPlace;
                                r_TechnicalSpecification.Text = if_liste_komponenten[row].TechnicalSpecification;
                                r_Engraved.Text = if_liste_komponenten[row].Engraved;
                                r_Symbol.Text = if_liste_komponenten[row].Symbol;
                                r_Level.Text = if_liste_komponenten[row].Level;
                                r_Room.Text = if_liste_komponenten[row].Room;
                                r_Segment.Text = if_liste_komponenten[row].Segment;
                                r_Local_System_Key.Text = if_liste_komponenten[row].Local_System_Key;
                                r_Local_System_Name.Text = if_liste_komponenten[row].Local_System_Name;
                                r_Local_System_Description.Text = if_liste_komponenten[row].Local_System_Description;
                                // Booleans are written as the literal strings TRUE and FALSE.
                                // OnSite, Hidden and Consumer on the other sheets use the same
                                // encoding.
                                r_BusDevice.Text = if_liste_komponenten[row].BusDevice ? "TRUE" : "FALSE";
                                r_BusAddress.Text = if_liste_komponenten[row].BusAddress;
                                r_Mark.Text = if_liste_komponenten[row].Mark;
                            }
                            Spire.Xls.Worksheet sheet2;
                            // The Articles sheet receives the harticles of components and modules
                            // from all ASPs, in the block order built above.
                            sheet2 = theWorkbook.Worksheets["Articles"];
                            int row2;
                            // Covers columns A to BC. Column AN is skipped between File_Path_4 in
                            // AM and FX1 in AO, so whatever the template holds there stays
                            // untouched.
                            for (row2 = 0; (row2 < if_liste_harticel.Count); row2++) {
                                Spire.Xls.RichText r_system_name = sheet2.Range[("A" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_system_description = sheet2.Range[("B" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_key_system = sheet2.Range[("C" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_key_component = sheet2.Range[("D" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_key_component_label = sheet2.Range[("E" + (row2 + dataHeaderLines).ToString())].RichText;
                                // Column F holds KEY_COMPONENT_FUNCTION on every sheet except
                                // Components.
                                Spire.Xls.RichText r_KEY_COMPONENT_FUNCTION = sheet2.Range[("F" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_PageID = sheet2.Range[("G" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_ComponentID = sheet2.Range[("H" + (row2 + dataHeaderLines).ToString())].RichText;
                                // ArticleID sits between ComponentID and MakroID, which moves
                                // MakroID to column J on this sheet.
                                Spire.Xls.RichText r_ArticleID = sheet2.Range[("I" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_MakroID = sheet2.Range[("J" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_LinkID = sheet2.Range[("K" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Name = sheet2.Range[("L" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Description = sheet2.Range[("M" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Group = sheet2.Range[("N" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Manufacturer_Long = sheet2.Range[("O" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Manufacturer_Short = sheet2.Range[("P" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Supplier = sheet2.Range[("Q" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_EAN = sheet2.Range[("R" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_OrderNumber = sheet2.Range[("S" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Unit = sheet2.Range[("T" + (row2 + dataHeaderLines).ToString())].RichText;
                                // Quantity is copied as a string like every other field, so no
                                // numeric conversion happens on export.
                                Spire.Xls.RichText r_Quantity = sheet2.Range[("U" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_OnSite = sheet2.Range[("V" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Tender_Short = sheet2.Range[("W" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Tender_Long = sheet2.Range[("X" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Tender_Group = sheet2.Range[("Y" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Tender_Type = sheet2.Range[("Z" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Creator = sheet2.Range[("AA" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_CreatorDate = sheet2.Range[("AB" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Note = sheet2.Range[("AC" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Comment = sheet2.Range[("AD" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Mark = sheet2.Range[("AE" + (row2 + dataHeaderLines).ToString())].RichText;
                                // Four File_Function/File_Path pairs occupy AF through AM,
                                // alternating function then path.
                                Spire.Xls.RichText r_File_Function_1 = sheet2.Range[("AF" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_File_Path_1 = sheet2.Range[("AG" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_File_Function_2 = sheet2.Range[("AH" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_File_Path_2 = sheet2.Range[("AI" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_File_Function_3 = sheet2.Range[("AJ" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_File_Path_3 = sheet2.Range[("AK" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_File_Function_4 = sheet2.Range[("AL" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_File_Path_4 = sheet2.Range[("AM" + (row2 + dataHeaderLines).ToString())].RichText;
                                // FX1 to FX15 map in order onto AO through BC, fifteen consecutive
                                // columns.
                                Spire.Xls.RichText r_FX1 = sheet2.Range[("AO" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX2 = sheet2.Range[("AP" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX3 = sheet2.Range[("AQ" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX4 = sheet2.Range[("AR" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX5 = sheet2.Range[("AS" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX6 = sheet2.Range[("AT" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX7 = sheet2.Range[("AU" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX8 = sheet2.Range[("AV" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX9 = sheet2.Range[("AW" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX10 = sheet2.Range[("AX" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX11 = sheet2.Range[("AY" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX12 = sheet2.Range[("AZ" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX13 = sheet2.Range[("BA" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX14 = sheet2.Range[("BB" + (row2 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX15 = sheet2.Range[("BC" + (row2 + dataHeaderLines).ToString())].RichText;
                                r_system_name.Text = if_liste_harticel[row2].system_name;
                                r_system_description.Text = if_liste_harticel[row2].system_description;
                                r_key_system.Text = if_liste_harticel[row2].key_system;
                                r_key_component.Text = if_liste_harticel[row2].key_component;
                                r_key_component_label.Text = if_liste_harticel[row2].key_component_label;
                                // KEY_COMPONENT_FUNCTION is read through the article's keyValues
                                // object, unlike the flat fields around it. A null keyValues
                                // throws a NullReferenceException here and aborts the export into
                                // the catch.
                                r_KEY_COMPONENT_FUNCTION.Text = if_liste_harticel[row2].keyValues.KEY_COMPONENT_FUNCTION;
                                r_PageID.Text = if_liste_harticel[row2].PageID;
                                r_ComponentID.Text = if_liste_harticel[row2].ComponentID;
                                r_ArticleID.Text = if_liste_harticel[row2].ArticleID;
                                r_MakroID.Text = if_liste_harticel[row2].MakroID;
                                r_LinkID.Text = if_liste_harticel[row2].LinkID;
                                r_Name.Text = if_liste_harticel[row2].Name;
                                r_Description.Text = if_liste_harticel[row2].Description;
                                r_Group.Text = if_liste_harticel[row2].Group;
                                r_Manufacturer_Long.Text = if_liste_harticel[row2].Manufacturer_Long;
                                r_Manufacturer_Short.Text = if_liste_harticel[row2].Manufacturer_Short;
                                r_Supplier.Text = if_liste_harticel[row2].Supplier;
                                r_EAN.Text = if_liste_harticel[row2].EAN;
                                r_OrderNumber.Text = if_liste_harticel[row2].OrderNumber;
                                r_Unit.Text = if_liste_harticel[row2].Unit;
                                r_Quantity.Text = if_liste_harticel[row2].Quantity;
                                // OnSite is the only boolean on this sheet and becomes TRUE or
                                // FALSE text in column V.
                                r_OnSite.Text = if_liste_harticel[row2].OnSite ? "TRUE" : "FALSE";
                                r_Tender_Short.Text = if_liste_harticel[row2].Tender_Short;
                                r_Tender_Long.Text = if_liste_harticel[row2].Tender_Long;
                                r_Tender_Group.Text = if_liste_harticel[row2].Tender_Group;
                                r_Tender_Type.Text = if_liste_harticel[row2].Tender_Type;
                                r_Creator.Text = if_liste_harticel[row2].Creator;
                                // CreatorDate is copied as the string the article holds. No date
                                // conversion happens, so the cell receives text.
                                r_CreatorDate.Text = if_liste_harticel[row2].CreatorDate;
                                r_Note.Text = if_liste_harticel[row2].Note;
                                r_Comment.Text = if_liste_harticel[row2].Comment;
                                r_Mark.Text = if_liste_harticel[row2].Mark;
                                // The file pairs are written in the order Function then Path for
                                // each of the four slots, matching columns AF to AM.
                                r_File_Function_1.Text = if_liste_harticel[row2].File_Function_1;
                                r_File_Path_1.Text = if_liste_harticel[row2].File_Path_1;
                                r_File_Function_2.Text = if_liste_harticel[row2].File_Function_2;
                                r_File_Path_2.Text = if_liste_harticel[row2].File_Path_2;
                                r_File_Function_3.Text = if_liste_harticel[row2].File_Function_3;
                                r_File_Path_3.Text = if_liste_harticel[row2].File_Path_3;
                                r_File_Function_4.Text = if_liste_harticel[row2].File_Function_4;
                                r_File_Path_4.Text = if_liste_harticel[row2].File_Path_4;
                                // The FX fields go out in numeric order. Renumbering template
                                // columns here means moving the whole AO to BC block.
                                r_FX1.Text = if_liste_harticel[row2].FX1;
                                r_FX2.Text = if_liste_harticel[row2].FX2;
                                r_FX3.Text = if_liste_harticel[row2].FX3;
                                r_FX4.Text = if_liste_harticel[row2].FX4;
                                r_FX5.Text = if_liste_harticel[row2].FX5;
                                r_FX6.Text = if_liste_harticel[row2].FX6;
                                r_FX7.Text = if_liste_harticel[row2].FX7;
                                r_FX8.Text = if_liste_harticel[row2].FX8;
                                r_FX9.Text = if_liste_harticel[row2].FX9;
                                r_FX10.Text = if_liste_harticel[row2].FX10;
                                r_FX11.Text = if_liste_harticel[row2].FX11;
                                r_FX12.Text = if_liste_harticel[row2].FX12;
                                r_FX13.Text = if_liste_harticel[row2].FX13;
                                r_FX14.Text = if_liste_harticel[row2].FX14;
                                r_FX15.Text = if_liste_harticel[row2].FX15;
                            }
                            Spire.Xls.Worksheet sheet3;
                            // AdditionalArticles uses exactly the same column layout as Articles,
                            // A to BC with AN left out. The template's two sheets therefore need
                            // matching header columns.
                            sheet3 = theWorkbook.Worksheets["AdditionalArticles"];
                            int row3;
                            // Fills one row per zarticle. The loop body mirrors the Articles loop
                            // with if_liste_zarticel as source, so a column change in one loop has
                            // to be repeated in the other.
                            for (row3 = 0; (row3 < if_liste_zarticel.Count); row3++) {
                                Spire.Xls.RichText r_system_name = sheet3.Range[("A" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_system_description = sheet3.Range[("B" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_key_system = sheet3.Range[("C" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_key_component = sheet3.Range[("D" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_key_component_label = sheet3.Range[("E" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_KEY_COMPONENT_FUNCTION = sheet3.Range[("F" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_PageID = sheet3.Range[("G" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_ComponentID = sheet3.Range[("H" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_ArticleID = sheet3.Range[("I" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_MakroID = sheet3.Range[("J" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_LinkID = sheet3.Range[("K" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Name = sheet3.Range[("L" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Description = sheet3.Range[("M" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Group = sheet3.Range[("N" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Manufacturer_Long = sheet3.Range[("O" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Manufacturer_Short = sheet3.Range[("P" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Supplier = sheet3.Range[("Q" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_EAN = sheet3.Range[("R" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_OrderNumber = sheet3.Range[("S" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Unit = sheet3.Range[("T" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Quantity = sheet3.Range[("U" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_OnSite = sheet3.Range[("V" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Tender_Short = sheet3.Range[("W" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Tender_Long = sheet3.Range[("X" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Tender_Group = sheet3.Range[("Y" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Tender_Type = sheet3.Range[("Z" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Creator = sheet3.Range[("AA" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_CreatorDate = sheet3.Range[("AB" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Note = sheet3.Range[("AC" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Comment = sheet3.Range[("AD" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Mark = sheet3.Range[("AE" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_File_Function_1 = sheet3.Range[("AF" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_File_Path_1 = sheet3.Range[("AG" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_File_Function_2 = sheet3.Range[("AH" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_File_Path_2 = sheet3.Range[("AI" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_File_Function_3 = sheet3.Range[("AJ" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_File_Path_3 = sheet3.Range[("AK" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_File_Function_4 = sheet3.Range[("AL" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_File_Path_4 = sheet3.Range[("AM" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX1 = sheet3.Range[("AO" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX2 = sheet3.Range[("AP" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX3 = sheet3.Range[("AQ" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX4 = sheet3.Range[("AR" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX5 = sheet3.Range[("AS" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX6 = sheet3.Range[("AT" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX7 = sheet3.Range[("AU" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX8 = sheet3.Range[("AV" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX9 = sheet3.Range[("AW" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX10 = sheet3.Range[("AX" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX11 = sheet3.Range[("AY" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX12 = sheet3.Range[("AZ" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX13 = sheet3.Range[("BA" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX14 = sheet3.Range[("BB" + (row3 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FX15 = sheet3.Range[("BC" + (row3 + dataHeaderLines).ToString())].RichText;
                                r_system_name.Text = if_liste_zarticel[row3].system_name;
                                r_system_description.Text = if_liste_zarticel[row3].system_description;
                                r_key_system.Text = if_liste_zarticel[row3].key_system;
                                r_key_component.Text = if_liste_zarticel[row3].key_component;
                                r_key_component_label.Text = if_liste_zarticel[row3].key_component_label;
                                // As on the Articles sheet, a null keyValues on any zarticle stops
                                // the export here.
                                r_KEY_COMPONENT_FUNCTION.Text = if_liste_zarticel[row3].keyValues.KEY_COMPONENT_FUNCTION;
                                r_PageID.Text = if_liste_zarticel[row3].PageID;
                                r_ComponentID.Text = if_liste_zarticel[row3].ComponentID;
                                r_ArticleID.Text = if_liste_zarticel[row3].ArticleID;
                                r_MakroID.Text = if_liste_zarticel[row3].MakroID;
                                r_LinkID.Text = if_liste_zarticel[row3].LinkID;
                                r_Name.Text = if_liste_zarticel[row3].Name;
                                r_Description.Text = if_liste_zarticel[row3].Description;
                                r_Group.Text = if_liste_zarticel[row3].Group;
                                r_Manufacturer_Long.Text = if_liste_zarticel[row3].Manufacturer_Long;
                                r_Manufacturer_Short.Text = if_liste_zarticel[row3].Manufacturer_Short;
                                r_Supplier.Text = if_liste_zarticel[row3].Supplier;
                                r_EAN.Text = if_liste_zarticel[row3].EAN;
                                r_OrderNumber.Text = if_liste_zarticel[row3].OrderNumber;
                                r_Unit.Text = if_liste_zarticel[row3].Unit;
                                r_Quantity.Text = if_liste_zarticel[row3].Quantity;
                                // OnSite again becomes TRUE or FALSE text in column V.
                                r_OnSite.Text = if_liste_zarticel[row3].OnSite ? "TRUE" : "FALSE";
                                r_Tender_Short.Text = if_liste_zarticel[row3].Tender_Short;
                                r_Tender_Long.Text = if_liste_zarticel[row3].Tender_Long;
                                r_Tender_Group.Text = if_liste_zarticel[row3].Tender_Group;
                                r_Tender_Type.Text = if_liste_zarticel[row3].Tender_Type;
                                r_Creator.Text = if_liste_zarticel[row3].Creator;
                                r_CreatorDate.Text = if_liste_zarticel[row3].CreatorDate;
                                r_Note.Text = if_liste_zarticel[row3].Note;
                                r_Comment.Text = if_liste_zarticel[row3].Comment;
                                r_Mark.Text = if_liste_zarticel[row3].Mark;
                                r_File_Function_1.Text = if_liste_zarticel[row3].File_Function_1;
                                r_File_Path_1.Text = if_liste_zarticel[row3].File_Path_1;
                                r_File_Function_2.Text = if_liste_zarticel[row3].File_Function_2;
                                r_File_Path_2.Text = if_liste_zarticel[row3].File_Path_2;
                                r_File_Function_3.Text = if_liste_zarticel[row3].File_Function_3;
                                r_File_Path_3.Text = if_liste_zarticel[row3].File_Path_3;
                                r_File_Function_4.Text = if_liste_zarticel[row3].File_Function_4;
                                r_File_Path_4.Text = if_liste_zarticel[row3].File_Path_4;
                                // FX1 to FX15 fill AO through BC exactly as on the Articles sheet.
                                r_FX1.Text = if_liste_zarticel[row3].FX1;
                                r_FX2.Text = if_liste_zarticel[row3].FX2;
                                r_FX3.Text = if_liste_zarticel[row3].FX3;
                                r_FX4.Text = if_liste_zarticel[row3].FX4;
                                r_FX5.Text = if_liste_zarticel[row3].FX5;
                                r_FX6.Text = if_liste_zarticel[row3].FX6;
                                r_FX7.Text = if_liste_zarticel[row3].FX7;
                                r_FX8.Text = if_liste_zarticel[row3].FX8;
                                r_FX9.Text = if_liste_zarticel[row3].FX9;
                                r_FX10.Text = if_liste_zarticel[row3].FX10;
                                r_FX11.Text = if_liste_zarticel[row3].FX11;
                                r_FX12.Text = if_liste_zarticel[row3].FX12;
                                r_FX13.Text = if_liste_zarticel[row3].FX13;
                                r_FX14.Text = if_liste_zarticel[row3].FX14;
                                r_FX15.Text = if_liste_zarticel[row3].FX15;
                            }
                            Spire.Xls.Worksheet sheet4;
                            // Datapoints sheet: columns A to AC, one row per datapoint pooled from
                            // every component of each ASP.
                            sheet4 = theWorkbook.Worksheets["Datapoints"];
                            int row4;
                            // Rows start at row 3 like the other sheets. Example: three datapoints
                            // occupy rows 3, 4 and 5.
                            for (row4 = 0; (row4 < if_liste_datenpunkte.Count); row4++) {
                                Spire.Xls.RichText r_system_name = sheet4.Range[("A" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_system_description = sheet4.Range[("B" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_key_system = sheet4.Range[("C" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_key_component = sheet4.Range[("D" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_key_component_label = sheet4.Range[("E" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_KEY_COMPONENT_FUNCTION = sheet4.Range[("F" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_key_datapoint = sheet4.Range[("G" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_key_datapoint_label = sheet4.Range[("H" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_PageID = sheet4.Range[("I" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_ComponentID = sheet4.Range[("J" + (row4 + dataHeaderLines).ToString())].RichText;
                                // DatapointID sits between ComponentID and MakroID, which places
                                // MakroID in column L.
                                Spire.Xls.RichText r_DatapointID = sheet4.Range[("K" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_MakroID = sheet4.Range[("L" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Key = sheet4.Range[("M" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Counter = sheet4.Range[("N" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Type = sheet4.Range[("O" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Communication = sheet4.Range[("P" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Function = sheet4.Range[("Q" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FunctionShort = sheet4.Range[("R" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_FunctionLong = sheet4.Range[("S" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_LVB = sheet4.Range[("T" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Signal = sheet4.Range[("U" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_function_Source = sheet4.Range[("V" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_function_Name = sheet4.Range[("W" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_function_Note = sheet4.Range[("X" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Note = sheet4.Range[("Y" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Comment = sheet4.Range[("Z" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Mark = sheet4.Range[("AA" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Hidden = sheet4.Range[("AB" + (row4 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Option = sheet4.Range[("AC" + (row4 + dataHeaderLines).ToString())].RichText;
                                r_system_name.Text = if_liste_datenpunkte[row4].system_name;
                                r_system_description.Text = if_liste_datenpunkte[row4].system_description;
                                r_key_system.Text = if_liste_datenpunkte[row4].key_system;
                                r_key_component.Text = if_liste_datenpunkte[row4].key_component;
                                r_key_component_label.Text = if_liste_datenpunkte[row4].key_component_label;
                                // The keyValues lookup is the only nested read in this loop. A
                                // null keyValues on a datapoint aborts the export.
                                r_KEY_COMPONENT_FUNCTION.Text = if_liste_datenpunkte[row4].keyValues.KEY_COMPONENT_FUNCTION;
                                r_key_datapoint.Text = if_liste_datenpunkte[row4].key_datapoint;
                                r_key_datapoint_label.Text = if_liste_datenpunkte[row4].key_datapoint_label;
                                r_PageID.Text = if_liste_datenpunkte[row4].PageID;
                                r_ComponentID.Text = if_liste_datenpunkte[row4].ComponentID;
                                r_DatapointID.Text = if_liste_datenpunkte[row4].DatapointID;
                                r_MakroID.Text = if_liste_datenpunkte[row4].MakroID;
                                r_Key.Text = if_liste_datenpunkte[row4].Key;
                                r_Counter.Text = if_liste_datenpunkte[row4].Counter;
                                r_Type.Text = if_liste_datenpunkte[row4].Type;
                                r_Communication.Text = if_liste_datenpunkte[row4].Communication;
                                r_Function.Text = if_liste_datenpunkte[row4].Function;
                                r_FunctionShort.Text = if_liste_datenpunkte[row4].FunctionShort;
                                r_FunctionLong.Text = if_liste_datenpunkte[row4].FunctionLong;
                                r_LVB.Text = if_liste_datenpunkte[row4].LVB;
                                r_Signal.Text = if_liste_datenpunkte[row4].Signal;
                                // The three Function_ fields land in V, W and X, just before Note,
                                // Comment and Mark.
                                r_function_Source.Text = if_liste_datenpunkte[row4].Function_Source;
                                r_function_Name.Text = if_liste_datenpunkte[row4].Function_Name;
                                r_function_Note.Text = if_liste_datenpunkte[row4].Function_Note;
                                r_Note.Text = if_liste_datenpunkte[row4].Note;
                                r_Comment.Text = if_liste_datenpunkte[row4].Comment;
                                r_Mark.Text = if_liste_datenpunkte[row4].Mark;
                                // Hidden is encoded as TRUE or FALSE text in column AB.
                                r_Hidden.Text = if_liste_datenpunkte[row4].Hidden ? "TRUE" : "FALSE";
                                r_Option.Text = if_liste_datenpunkte[row4].Option;
                            }
                            Spire.Xls.Worksheet sheet5;
                            // Wires sheet: columns A to Z, one row per wire collected from every
                            // component.
                            sheet5 = theWorkbook.Worksheets["Wires"];
                            int row5;
                            for (row5 = 0; (row5 < if_liste_kabel.Count); row5++) {
                                Spire.Xls.RichText r_system_name = sheet5.Range[("A" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_system_description = sheet5.Range[("B" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_key_system = sheet5.Range[("C" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_key_component = sheet5.Range[("D" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_key_component_label = sheet5.Range[("E" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_KEY_COMPONENT_FUNCTION = sheet5.Range[("F" + (row5 + dataHeaderLines).ToString())].RichText;
                                // Column G holds key_wire, the sheet's own key, followed by
                                // PageID, ComponentID, WireID and MakroID in H to K.
                                Spire.Xls.RichText r_key_wire = sheet5.Range[("G" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_PageID = sheet5.Range[("H" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_ComponentID = sheet5.Range[("I" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_WireID = sheet5.Range[("J" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_MakroID = sheet5.Range[("K" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Key = sheet5.Range[("L" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Counter = sheet5.Range[("M" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Function = sheet5.Range[("N" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Type = sheet5.Range[("O" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Gauge = sheet5.Range[("P" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Startpoint = sheet5.Range[("Q" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Consumer = sheet5.Range[("R" + (row5 + dataHeaderLines).ToString())].RichText;
                                // Voltage, Current, Power and Distance are written as the wire's
                                // strings, with no unit handling or numeric conversion.
                                Spire.Xls.RichText r_Voltage = sheet5.Range[("S" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Current = sheet5.Range[("T" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Power = sheet5.Range[("U" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Distance = sheet5.Range[("V" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Mark = sheet5.Range[("W" + (row5 + dataHeaderLines).ToString())].RichText;
                                // The range named r_ConnectionPointen is column X and receives the
                                // wire's ConnectionPoints string.
                                Spire.Xls.RichText r_ConnectionPointen = sheet5.Range[("X" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Note = sheet5.Range[("Y" + (row5 + dataHeaderLines).ToString())].RichText;
                                Spire.Xls.RichText r_Comment = sheet5.Range[("Z" + (row5 + dataHeaderLines).ToString())].RichText;
                                r_system_name.Text = if_liste_kabel[row5].system_name;
                                r_system_description.Text = if_liste_kabel[row5].system_description;
                                r_key_system.Text = if_liste_kabel[row5].key_system;
                                r_key_component.Text = if_liste_kabel[row5].key_component;
                                r_key_component_label.Text = if_liste_kabel[row5].key_component_label;
                                // A null keyValues on a wire throws here, as on the other sheets.
                                r_KEY_COMPONENT_FUNCTION.Text = if_liste_kabel[row5].keyValues.KEY_COMPONENT_FUNCTION;
                                r_key_wire.Text = if_liste_kabel[row5].key_wire;
                                r_PageID.Text = if_liste_kabel[row5].PageID;
                                r_ComponentID.Text = if_liste_kabel[row5].ComponentID;
                                r_WireID.Text = if_liste_kabel[row5].WireID;
                                r_MakroID.Text = if_liste_kabel[row5].MakroID;
                                r_Key.Text = if_liste_kabel[row5].Key;
                                r_Counter.Text = if_liste_kabel[row5].Counter;
                                r_Function.Text = if_liste_kabel[row5].Function;
                                r_Type.Text = if_liste_kabel[row5].Type;
                                r_Gauge.Text = if_liste_kabel[row5].Gauge;
                                r_Startpoint.Text = if_liste_kabel[row5].Startpoint;
                                // Consumer is this sheet's boolean and goes out as TRUE or FALSE
                                // text in column R.
                                r_Consumer.Text = if_liste_kabel[row5].Consumer ? "TRUE" : "FALSE";
                                r_Voltage.Text = if_liste_kabel[row5].Voltage;
                                r_Current.Text = if_liste_kabel[row5].Current;
                                r_Power.Text = if_liste_kabel[row5].Power;
                                r_Distance.Text = if_liste_kabel[row5].Distance;
                                r_Mark.Text = if_liste_kabel[row5].Mark;
                                r_ConnectionPointen.Text = if_liste_kabel[row5].ConnectionPoints;
                                r_Note.Text = if_liste_kabel[row5].Note;
                                r_Comment.Text = if_liste_kabel[row5].Comment;
                            }
                            Spire.Xls.Worksheet sheet6;
                            // Interfaces sheet: per ASP, the sorted component interfaces come
                            // first, then the module interfaces in their original order.
                            sheet6 = theWorkbook.Worksheets["Interfaces"];
                            int dataHeaderLinesInterface;
                            // The Interfaces sheet has its own start-row variable, holding the
                            // same value 3 as dataHeaderLines. Changing it moves only the
                            // Interfaces rows; the other five sheets keep using dataHeaderLines.
                            dataHeaderLinesInterface = 3;
                            // Writes columns A to AC. Unlike the other loops, the counter is
                            // declared in the for statement itself.
                            for (int row6 = 0; (row6 < if_liste_interface.Count); row6++) {
                                Spire.Xls.RichText r_system_name = sheet6.Range[("A" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_system_description = sheet6.Range[("B" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_key_system = sheet6.Range[("C" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_key_component = sheet6.Range[("D" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_key_component_label = sheet6.Range[("E" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_KEY_COMPONENT_FUNCTION = sheet6.Range[("F" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                // Column G holds key_interface. This sheet has no MakroID column,
                                // so InterfaceID in J is followed directly by Key and Counter.
                                Spire.Xls.RichText r_key_interface = sheet6.Range[("G" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_PageID = sheet6.Range[("H" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_ComponentID = sheet6.Range[("I" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_InterfaceID = sheet6.Range[("J" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_Key = sheet6.Range[("K" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_Counter = sheet6.Range[("L" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_Type = sheet6.Range[("M" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_Alias = sheet6.Range[("N" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                // Protocol through Subnetmask fill O to U as plain strings, with
                                // no format check on the addresses.
                                Spire.Xls.RichText r_Protocol = sheet6.Range[("O" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_Address = sheet6.Range[("P" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_HardwareAddress = sheet6.Range[("Q" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_Gateway = sheet6.Range[("R" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_Domainnamesystem_1 = sheet6.Range[("S" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_Domainnamesystem_2 = sheet6.Range[("T" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_Subnetmask = sheet6.Range[("U" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_Group = sheet6.Range[("V" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                // The range named r_tag receives the interface's Tag property in
                                // column W.
                                Spire.Xls.RichText r_tag = sheet6.Range[("W" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_Ports = sheet6.Range[("X" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_Options = sheet6.Range[("Y" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_Login = sheet6.Range[("Z" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_Mark = sheet6.Range[("AA" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_Note = sheet6.Range[("AB" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                Spire.Xls.RichText r_Comment = sheet6.Range[("AC" + (row6 + dataHeaderLinesInterface).ToString())].RichText;
                                r_system_name.Text = if_liste_interface[row6].system_name;
                                r_system_description.Text = if_liste_interface[row6].system_description;
                                r_key_system.Text = if_liste_interface[row6].key_system;
                                r_key_component.Text = if_liste_interface[row6].key_component;
                                r_key_component_label.Text = if_liste_interface[row6].key_component_label;
                                // Module interfaces appended above pass through the same keyValues
                                // read, so each of them also needs a keyValues object.
                                r_KEY_COMPONENT_FUNCTION.Text = if_liste_interface[row6].keyValues.KEY_COMPONENT_FUNCTION;
                                r_key_interface.Text = if_liste_interface[row6].key_interface;
                                r_PageID.Text = if_liste_interface[row6].PageID;
                                r_ComponentID.Text = if_liste_interface[row6].ComponentID;
                                r_InterfaceID.Text = if_liste_interface[row6].InterfaceID;
                                r_Key.Text = if_liste_interface[row6].Key;
                                r_Counter.Text = if_liste_interface[row6].Counter;
                                r_Type.Text = if_liste_interface[row6].Type;
                                r_Alias.Text = if_liste_interface[row6].Alias;
                                r_Protocol.Text = if_liste_interface[row6].Protocol;
                                r_Address.Text = if_liste_interface[row6].Address;
                                r_HardwareAddress.Text = if_liste_interface[row6].HardwareAddress;
                                r_Gateway.Text = if_liste_interface[row6].Gateway;
                                r_Domainnamesystem_1.Text = if_liste_interface[row6].Domainnamesystem_1;
                                r_Domainnamesystem_2.Text = if_liste_interface[row6].Domainnamesystem_2;
                                r_Subnetmask.Text = if_liste_interface[row6].Subnetmask;
                                r_Group.Text = if_liste_interface[row6].Group;
                                r_tag.Text = if_liste_interface[row6].Tag;
                                r_Ports.Text = if_liste_interface[row6].Ports;
                                r_Options.Text = if_liste_interface[row6].Options;
                                r_Login.Text = if_liste_interface[row6].Login;
                                r_Mark.Text = if_liste_interface[row6].Mark;
                                r_Note.Text = if_liste_interface[row6].Note;
                                r_Comment.Text = if_liste_interface[row6].Comment;
                            }
                            // Recalculates all formulas after the data is in place. Template
                            // formula cells that refer to the filled ranges then hold values
                            // matching the new rows when the file is saved.
                            theWorkbook.CalculateAllValue();
                            if (if_export_ist_macro) {
                                // Macro templates are saved with the explicit Version2013 file
                                // format. The other branch uses the single-argument overload. Both
                                // write over the copied file at the dialog's path.
                                theWorkbook.SaveToFile(if_sfdlg_verlassen.FileName, Spire.Xls.FileFormat.Version2013);
                            }
                            else {
                                theWorkbook.SaveToFile(if_sfdlg_verlassen.FileName);
                            }
                            // Asks whether to open the result. Title and text come from language
                            // keys through if_languageConverter, so the wording follows the UI
                            // language.
                            if ((StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Open"), if_languageConverter.ConvertInCode("LANG.IC.OpenFileQ"), StyleMessageBox.XMessageBoxType.ConfirmationWithYesNo) == System.Windows.MessageBoxResult.Yes)) {
                                // A Win32Exception from Process.Start, raised for example when no
                                // application is associated with the extension, is swallowed. A
                                // failed open therefore does not report the completed export as an
                                // error.
                                try {
                                    System.Diagnostics.ProcessStartInfo psi;
                                    psi = new System.Diagnostics.ProcessStartInfo(if_sfdlg_verlassen.FileName);
                                    // UseShellExecute lets the shell open the workbook with the
                                    // application registered for its extension, instead of trying
                                    // to run the file as an executable.
                                    psi.UseShellExecute = true;
                                    System.Diagnostics.Process.Start(psi);
                                }
                                catch (System.ComponentModel.Win32Exception) {
                                }
                            }
                            // Forces a garbage collection after the workbook's last use. It runs
                            // whether or not the user chose to open the file.
                            System.GC.Collect();
                        }
                    }
                }
            }
            catch (System.Exception x) {
                // Any exception from the steps above ends here, including a failed delete, copy,
                // sheet lookup or save. The full x.ToString() text with its stack trace is shown.
                // A target file already copied from the template may remain on disk.
                StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), x.ToString(), StyleMessageBox.XMessageBoxType.Error);
            }
            // Runs after both the normal path and the catch, bringing this window back to the
            // foreground after the dialogs and any opened application.
            base.Activate();
            // Clearing OverrideCursor restores normal cursors. This also runs on paths where the
            // wait cursor was never set, such as a cancelled dialog or a non-project node.
            System.Windows.Input.Mouse.OverrideCursor = null;
        }
    }
}
