/*
 * Keeps export templates as a tree of TreeNodeExport nodes, shown in Docking_Treeview and held in
 * the TreeExport collection. Save turns that tree into XML and writes it to Export.config. The
 * click handlers change the same collection: they add ready-made ExcelSystem or ExcelWire
 * templates, add CellFilter nodes under a selected CellValue node, or remove the selected template
 * root or filter. Each handler reads Docking_Treeview.SelectedItem and works on the node it finds
 * there, so what it does depends on the current selection.
 */
using MahApps.Metro.Controls;
using BELDANOR.Converters;
using BELDANOR.StyleMessageBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDANOR.Pops
{
    public partial class Pop_Export_Templates : MetroWindow, INotifyPropertyChanged
    {
        #region Public Methoden
        /// <summary>
        /// Walks TreeExport exactly four levels deep and builds one XElement per node. Each node's
        /// Type becomes the element name, so every Type must be a valid XML name. Name and Display
        /// are stored as attributes and may hold any text, such as KEY_COMPONENT_++. Nodes below
        /// the fourth level are not written. Any exception, including one thrown by XAttribute when
        /// a value is null, ends in an error box and not in a crash.
        /// </summary>
        public void Save()
        {
            try
            {
                // The wait cursor is reset both in the catch block and after the try, so it is
                // cleared whether saving succeeds or fails.
                Mouse.OverrideCursor = Cursors.Wait;
                //
                System.Xml.Linq.XElement xE = new("Root");
                //
                foreach (TreeNodeExport item in TreeExport)
                {
                    // A template root stores its Cell value in the Name attribute and has no
                    // Display or Val attributes, unlike the lower levels.
                    System.Xml.Linq.XElement xE2 = new(item.Type, new System.Xml.Linq.XAttribute("Name", item.Cell));
                    // The second level is the template's sections (File, Sheet, System and Row in
                    // the built-in templates). The order of Children is kept in the XML.
                    foreach (TreeNodeExport item2 in item.Children)
                    {
                        // The element is attached to xE2 right away and filled afterwards.
                        // XElement is a reference type, so children added to xE3 later still end
                        // up in the saved tree.
                        System.Xml.Linq.XElement xE3 = new(item2.Type,
                                                       new System.Xml.Linq.XAttribute("Name", item2.Name),
                                                       new System.Xml.Linq.XAttribute("Display", item2.Display),
                                                       new System.Xml.Linq.XAttribute("Val", item2.Cell));
                        xE2.Add(xE3);
                        // The third level holds the cell definitions (CellSystem, CellValue or
                        // CellSpecial). Only this level carries the Filter flag.
                        foreach (TreeNodeExport item3 in item2.Children)
                        {
                            // Filter is written as the literal text TRUE or FALSE, not as a .NET
                            // bool string, so any reader of Export.config must match these exact
                            // spellings.
                            System.Xml.Linq.XElement xE4 = new(item3.Type,
                                                           new System.Xml.Linq.XAttribute("Name", item3.Name),
                                                           new System.Xml.Linq.XAttribute("Display", item3.Display),
                                                           new System.Xml.Linq.XAttribute("Val", item3.Cell),
                                                           new System.Xml.Linq.XAttribute("Filter", item3.Filter ? "TRUE" : "FALSE"));
                            xE3.Add(xE4);
                            // The fourth level holds the CellFilter nodes added by
                            // Btn_CellFilter_Click. For example, a CellValue node with Filter TRUE
                            // that has one filter is saved as a CellValue element with
                            // Filter="TRUE" that contains one CellFilter element.
                            foreach (TreeNodeExport item4 in item3.Children)
                            {
                                System.Xml.Linq.XElement xE5 = new(item4.Type,
                                                               new System.Xml.Linq.XAttribute("Name", item4.Name),
                                                               new System.Xml.Linq.XAttribute("Display", item4.Display),
                                                               new System.Xml.Linq.XAttribute("Val", item4.Cell));
                                xE4.Add(xE5);
                            }
                        }
                    }
                    // The root is added to Root only after its whole subtree is built, so the
                    // document holds the templates in the same order as TreeExport.
                    xE.Add(xE2);
                }
                //
                if (System.IO.File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Export.config"))
                {
                    // If an Export.config already exists under the server resource path, that file
                    // is overwritten. The check path and the save path are written in two string
                    // styles but must name the same file.
                    xE.Save(G_Settings.G.Pfad_ResourcenXServer + @"\System\Export.config");
                }
                else
                {
                    // If no server file exists, the config is written under the local resource
                    // path; no file is created on the server. Save throws if the System folder is
                    // missing there, and the catch block reports it.
                    xE.Save(G_Settings.G.Pfad_ResourcenXLocal + @"\System\Export.config");
                }
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, is shown to the user.
                Mouse.OverrideCursor = null;
                XMessageBox.Show("Fehler", ex.ToString(), XMessageBoxType.Error);
            }
            // Runs after a successful save and also after the catch block, so the wait cursor
            // never stays set.
            Mouse.OverrideCursor = null;
        }
        #endregion

        #region Put Data in Nodes
        /// <summary>
        /// Deletes the selected node, but only if it is a template root (one of the listed Excel*
        /// types) or a CellFilter. For any other type the tree is left unchanged and only
        /// refreshed.
        /// </summary>
        private void Docking_Grid_Delete_Click(object sender, RoutedEventArgs e)
        {
            var TN_ = Docking_Treeview.SelectedItem as TreeNodeExport;
            // Nothing is selected, or the selection is not a TreeNodeExport.
            if (TN_ == null)
            {
                return;
            }
            //
            if (TN_.Type == "ExcelWire" ||
                TN_.Type == "ExcelSystem" ||
                TN_.Type == "ExcelInterface" ||
                TN_.Type == "ExcelArticle" ||
                TN_.Type == "ExcelDatapoint" ||
                TN_.Type == "ExcelComponent" ||
                TN_.Type == "ExcelMatch" ||
                TN_.Type == "ExcelTotalArticle" ||
                TN_.Type == "ExcelFL05BW" ||
                TN_.Type == "ExcelFL05" ||
                TN_.Type == "ExcelFL21")
            {
                // Roots are removed from the top-level TreeExport collection, which also removes
                // their whole subtree from what Save writes.
                TreeExport.Remove(TN_);
            }
            //
            if (TN_.Type == "CellFilter")
            {
                // A filter is removed from its parent's Children, so it needs a Parent, which
                // Btn_CellFilter_Click always sets.
                TN_.Parent.Children.Remove(TN_);
            }
            //
            Docking_Treeview.Items.Refresh();
        }
        /// <summary>
        /// Opens the context menu attached to the clicked button, whose items lead to the
        /// Btn_Excel*_Click handlers below.
        /// </summary>
        private void Docking_Grid_Add_Click(object sender, RoutedEventArgs e)
        {
            var SD_ = sender as Button;
            //
            var thismenu = SD_.ContextMenu;
            // Setting PlacementTarget before IsOpen places the menu at the button instead of the
            // mouse position.
            thismenu.PlacementTarget = SD_;
            // e.Handled = true below stops the click from routing further up the visual tree.
            thismenu.IsOpen = true;
            //
            e.Handled = true;
        }
        /// <summary>
        /// Adds a CellFilter child to the selected node, but only if it is a CellValue node whose
        /// Filter flag is set. Each click adds another filter, and the duplicates are saved as
        /// separate fourth-level elements.
        /// </summary>
        private void Btn_CellFilter_Click(object sender, RoutedEventArgs e)
        {
            var TN_ = Docking_Treeview.SelectedItem as TreeNodeExport;
            if (TN_ == null)
            {
                return;
            }
            //
            if (TN_.Type == "CellValue" && TN_.Filter == true)
            {
                // The new filter keeps TN_ as its Parent, which Docking_Grid_Delete_Click needs in
                // order to remove it again.
                TreeNodeExport OK = new("Filter", "", "CellFilter", TN_);
                TN_.Children.Add(OK);
            }
            //
            Docking_Treeview.Items.Refresh();
        }
        /// <summary>
        /// Builds a complete ExcelSystem template and appends it to TreeExport. Under the root it
        /// adds File, Sheet, System and Row in that order, and that order is kept when the template
        /// is saved.
        /// </summary>
        private void Btn_ExcelSystem_Click(object sender, RoutedEventArgs e)
        {
            //
            TreeNodeExport ExcelSystem = new("ExcelSystem", if_languageConverter.ConvertInCode("LANG.IC.SystemList"), "ExcelSystem");
            //
            TreeNodeExport File = new("File", "XY.xlsx", "File", ExcelSystem);
            // The file name and the sheet name are preset, and the sheet name is localized through
            // if_languageConverter.
            ExcelSystem.Children.Add(File);
            //
            TreeNodeExport Sheet = new("Sheet", if_languageConverter.ConvertInCode("LANG.IC.Sheet1"), "Sheet", ExcelSystem);
            ExcelSystem.Children.Add(Sheet);
            //
            TreeNodeExport System = new("System", "", "System", ExcelSystem);
            // In this method the local named System hides the System namespace, so names written
            // as System.something will not compile here.
            ExcelSystem.Children.Add(System);
            //
            TreeNodeExport Row = new("Row", "3", "Row", ExcelSystem);
            // The Row section is preset with the second argument "3".
            ExcelSystem.Children.Add(Row);

            // The System section gets eight KEY_* CellSystem entries followed by R1 to R19. Only
            // KEY_ASP_NAME is given a preset second argument, "A1".
            TreeNodeExport K0 = new("KEY_ASP_NAME", "A1", "CellSystem", System);
            System.Children.Add(K0);
            TreeNodeExport K1 = new("KEY_ASP_DESCRIPTION", "", "CellSystem", System);
            System.Children.Add(K1);
            TreeNodeExport K2 = new("KEY_PROPERTY", "", "CellSystem", System);
            System.Children.Add(K2);
            TreeNodeExport K3 = new("KEY_BUILDING", "", "CellSystem", System);
            System.Children.Add(K3);
            TreeNodeExport K4 = new("KEY_ASP", "", "CellSystem", System);
            System.Children.Add(K4);
            TreeNodeExport K5 = new("KEY_CPU", "", "CellSystem", System);
            System.Children.Add(K5);
            TreeNodeExport K6 = new("KEY_INSTALLATION", "", "CellSystem", System);
            System.Children.Add(K6);
            TreeNodeExport K7 = new("KEY_ASPISP_GENERATED", "", "CellSystem", System);
            System.Children.Add(K7);

            // R1 to R19 are added as nineteen further CellSystem entries with empty second
            // arguments, after the KEY_* entries.
            TreeNodeExport R1 = new("R1", "", "CellSystem", System);
            System.Children.Add(R1);
            TreeNodeExport R2 = new("R2", "", "CellSystem", System);
            System.Children.Add(R2);
            TreeNodeExport R3 = new("R3", "", "CellSystem", System);
            System.Children.Add(R3);
            TreeNodeExport R4 = new("R4", "", "CellSystem", System);
            System.Children.Add(R4);
            TreeNodeExport R5 = new("R5", "", "CellSystem", System);
            System.Children.Add(R5);
            TreeNodeExport R6 = new("R6", "", "CellSystem", System);
            System.Children.Add(R6);
            TreeNodeExport R7 = new("R7", "", "CellSystem", System);
            System.Children.Add(R7);
            TreeNodeExport R8 = new("R8", "", "CellSystem", System);
            System.Children.Add(R8);
            TreeNodeExport R9 = new("R9", "", "CellSystem", System);
            System.Children.Add(R9);
            TreeNodeExport R10 = new("R10", "", "CellSystem", System);
            System.Children.Add(R10);
            TreeNodeExport R11 = new("R11", "", "CellSystem", System);
            System.Children.Add(R11);
            TreeNodeExport R12 = new("R12", "", "CellSystem", System);
            System.Children.Add(R12);
            TreeNodeExport R13 = new("R13", "", "CellSystem", System);
            System.Children.Add(R13);
            TreeNodeExport R14 = new("R14", "", "CellSystem", System);
            System.Children.Add(R14);
            TreeNodeExport R15 = new("R15", "", "CellSystem", System);
            System.Children.Add(R15);
            TreeNodeExport R16 = new("R16", "", "CellSystem", System);
            System.Children.Add(R16);
            TreeNodeExport R17 = new("R17", "", "CellSystem", System);
            System.Children.Add(R17);
            TreeNodeExport R18 = new("R18", "", "CellSystem", System);
            System.Children.Add(R18);
            TreeNodeExport R19 = new("R19", "", "CellSystem", System);
            System.Children.Add(R19);

            // The Row section gets fourteen CellValue entries, all built without the trailing
            // filter argument.
            TreeNodeExport C1 = new("KEY_ASP_NAME", "", "CellValue", Row);
            Row.Children.Add(C1);
            TreeNodeExport C2 = new("KEY_ASP_DESCRIPTION", "", "CellValue", Row);
            Row.Children.Add(C2);
            TreeNodeExport C3 = new("KEY_PROPERTY", "", "CellValue", Row);
            Row.Children.Add(C3);
            TreeNodeExport C4 = new("KEY_BUILDING", "", "CellValue", Row);
            Row.Children.Add(C4);
            TreeNodeExport C5 = new("KEY_ASP", "", "CellValue", Row);
            Row.Children.Add(C5);
            TreeNodeExport C6 = new("KEY_CPU", "", "CellValue", Row);
            Row.Children.Add(C6);
            TreeNodeExport C7 = new("KEY_INSTALLATION", "", "CellValue", Row);
            Row.Children.Add(C7);
            TreeNodeExport C8 = new("KEY_ASPISP_GENERATED", "", "CellValue", Row);
            Row.Children.Add(C8);
            // KEY_SYSTEM_NAME is the only row entry with a preset second argument, "B".
            TreeNodeExport C9 = new("KEY_SYSTEM_NAME", "B", "CellValue", Row);
            Row.Children.Add(C9);
            TreeNodeExport C10 = new("KEY_SYSTEM_DESCRIPTION", "", "CellValue", Row);
            Row.Children.Add(C10);
            TreeNodeExport C11 = new("KEY_ASSEMBLY", "", "CellValue", Row);
            Row.Children.Add(C11);
            TreeNodeExport C12 = new("KEY_SYSTEM", "", "CellValue", Row);
            Row.Children.Add(C12);
            TreeNodeExport C13 = new("KEY_TYP", "", "CellValue", Row);
            Row.Children.Add(C13);
            TreeNodeExport C14 = new("KEY_SYSTEM_GENERATED", "", "CellValue", Row);
            Row.Children.Add(C14);

            //
            TreeExport.Add(ExcelSystem);
        }
        /// <summary>
        /// Builds the ExcelWire template. It has the same File, Sheet, System and Row sections and
        /// the same System entries as ExcelSystem, but a much longer Row, and some of its CellValue
        /// entries are built with the trailing true argument.
        /// </summary>
        private void Btn_ExcelWire_Click(object sender, RoutedEventArgs e)
        {
            //
            TreeNodeExport ExcelWire = new("ExcelWire", if_languageConverter.ConvertInCode("LANG.IC.WireList"), "ExcelWire");
            //
            TreeNodeExport File = new("File", "XY.xlsx", "File", ExcelWire);
            ExcelWire.Children.Add(File);
            //
            TreeNodeExport Sheet = new("Sheet", if_languageConverter.ConvertInCode("LANG.IC.Sheet1"), "Sheet", ExcelWire);
            ExcelWire.Children.Add(Sheet);
            //
            TreeNodeExport System = new("System", "", "System", ExcelWire);
            // As in Btn_ExcelSystem_Click, the local named System hides the System namespace for
            // the whole method.
            ExcelWire.Children.Add(System);
            //
            TreeNodeExport Row = new("Row", "3", "Row", ExcelWire);
            ExcelWire.Children.Add(Row);

            // These System entries match the ExcelSystem template exactly, including the "A1"
            // preset on KEY_ASP_NAME.
            TreeNodeExport K0 = new("KEY_ASP_NAME", "A1", "CellSystem", System);
            System.Children.Add(K0);
            TreeNodeExport K1 = new("KEY_ASP_DESCRIPTION", "", "CellSystem", System);
            System.Children.Add(K1);
            TreeNodeExport K2 = new("KEY_PROPERTY", "", "CellSystem", System);
            System.Children.Add(K2);
            TreeNodeExport K3 = new("KEY_BUILDING", "", "CellSystem", System);
            System.Children.Add(K3);
            TreeNodeExport K4 = new("KEY_ASP", "", "CellSystem", System);
            System.Children.Add(K4);
            TreeNodeExport K5 = new("KEY_CPU", "", "CellSystem", System);
            System.Children.Add(K5);
            TreeNodeExport K6 = new("KEY_INSTALLATION", "", "CellSystem", System);
            System.Children.Add(K6);
            TreeNodeExport K7 = new("KEY_ASPISP_GENERATED", "", "CellSystem", System);
            System.Children.Add(K7);


            // R1 to R19 are added after the KEY_* entries, in the same order as in ExcelSystem.
            TreeNodeExport R1 = new("R1", "", "CellSystem", System);
            System.Children.Add(R1);
            TreeNodeExport R2 = new("R2", "", "CellSystem", System);
            System.Children.Add(R2);
            TreeNodeExport R3 = new("R3", "", "CellSystem", System);
            System.Children.Add(R3);
            TreeNodeExport R4 = new("R4", "", "CellSystem", System);
            System.Children.Add(R4);
            TreeNodeExport R5 = new("R5", "", "CellSystem", System);
            System.Children.Add(R5);
            TreeNodeExport R6 = new("R6", "", "CellSystem", System);
            System.Children.Add(R6);
            TreeNodeExport R7 = new("R7", "", "CellSystem", System);
            System.Children.Add(R7);
            TreeNodeExport R8 = new("R8", "", "CellSystem", System);
            System.Children.Add(R8);
            TreeNodeExport R9 = new("R9", "", "CellSystem", System);
            System.Children.Add(R9);
            TreeNodeExport R10 = new("R10", "", "CellSystem", System);
            System.Children.Add(R10);
            TreeNodeExport R11 = new("R11", "", "CellSystem", System);
            System.Children.Add(R11);
            TreeNodeExport R12 = new("R12", "", "CellSystem", System);
            System.Children.Add(R12);
            TreeNodeExport R13 = new("R13", "", "CellSystem", System);
            System.Children.Add(R13);
            TreeNodeExport R14 = new("R14", "", "CellSystem", System);
            System.Children.Add(R14);
            TreeNodeExport R15 = new("R15", "", "CellSystem", System);
            System.Children.Add(R15);
            TreeNodeExport R16 = new("R16", "", "CellSystem", System);
            System.Children.Add(R16);
            TreeNodeExport R17 = new("R17", "", "CellSystem", System);
            System.Children.Add(R17);
            TreeNodeExport R18 = new("R18", "", "CellSystem", System);
            System.Children.Add(R18);
            TreeNodeExport R19 = new("R19", "", "CellSystem", System);
            System.Children.Add(R19);

            // The first eight row entries are built without the trailing filter argument, the same
            // as in ExcelSystem.
            TreeNodeExport C1 = new("KEY_ASP_NAME", "", "CellValue", Row);
            Row.Children.Add(C1);
            TreeNodeExport C2 = new("KEY_ASP_DESCRIPTION", "", "CellValue", Row);
            Row.Children.Add(C2);
            TreeNodeExport C3 = new("KEY_PROPERTY", "", "CellValue", Row);
            Row.Children.Add(C3);
            TreeNodeExport C4 = new("KEY_BUILDING", "", "CellValue", Row);
            Row.Children.Add(C4);
            TreeNodeExport C5 = new("KEY_ASP", "", "CellValue", Row);
            Row.Children.Add(C5);
            TreeNodeExport C6 = new("KEY_CPU", "", "CellValue", Row);
            Row.Children.Add(C6);
            TreeNodeExport C7 = new("KEY_INSTALLATION", "", "CellValue", Row);
            Row.Children.Add(C7);
            TreeNodeExport C8 = new("KEY_ASPISP_GENERATED", "", "CellValue", Row);
            Row.Children.Add(C8);
            // The system entries from KEY_SYSTEM_NAME to KEY_SYSTEM_GENERATED are built with the
            // trailing true argument. If that argument sets Filter, these are among the nodes
            // Btn_CellFilter_Click will accept.
            TreeNodeExport C9 = new("KEY_SYSTEM_NAME", "B", "CellValue", Row, true);
            Row.Children.Add(C9);
            TreeNodeExport C10 = new("KEY_SYSTEM_DESCRIPTION", "", "CellValue", Row, true);
            Row.Children.Add(C10);
            TreeNodeExport C11 = new("KEY_ASSEMBLY", "", "CellValue", Row, true);
            Row.Children.Add(C11);
            TreeNodeExport C12 = new("KEY_SYSTEM", "", "CellValue", Row, true);
            Row.Children.Add(C12);
            TreeNodeExport C13 = new("KEY_TYP", "", "CellValue", Row, true);
            Row.Children.Add(C13);
            TreeNodeExport C14 = new("KEY_SYSTEM_GENERATED", "", "CellValue", Row, true);
            Row.Children.Add(C14);
            TreeNodeExport C15 = new("KEY_PAGE_NAME", "", "CellValue", Row);
            Row.Children.Add(C15);
            TreeNodeExport C16 = new("KEY_PAGE_DESCRIPTION", "", "CellValue", Row);
            Row.Children.Add(C16);

            // COMPONENT_KEYCOUNTER sits between the page entries and the COMPONENT_* group and is
            // built without the filter argument.
            TreeNodeExport C17 = new("COMPONENT_KEYCOUNTER", "", "CellValue", Row);
            Row.Children.Add(C17);

            // The eleven COMPONENT_* entries from COMPONENT_KEY to COMPONENT_MARK all pass true
            // for the filter argument.
            TreeNodeExport C18 = new("COMPONENT_KEY", "", "CellValue", Row, true);
            Row.Children.Add(C18);
            TreeNodeExport C19 = new("COMPONENT_FUNCTION", "", "CellValue", Row, true);
            Row.Children.Add(C19);
            TreeNodeExport C20 = new("COMPONENT_INSTALLATION", "", "CellValue", Row, true);
            Row.Children.Add(C20);
            TreeNodeExport C21 = new("COMPONENT_FUNCTIONPLACE", "", "CellValue", Row, true);
            Row.Children.Add(C21);
            TreeNodeExport C22 = new("COMPONENT_TECHNICAL", "", "CellValue", Row, true);
            Row.Children.Add(C22);
            TreeNodeExport C23 = new("COMPONENT_ENGRAVED", "", "CellValue", Row, true);
            Row.Children.Add(C23);
            TreeNodeExport C24 = new("COMPONENT_SYMBOL", "", "CellValue", Row, true);
            Row.Children.Add(C24);
            TreeNodeExport C25 = new("COMPONENT_LEVEL", "", "CellValue", Row, true);
            Row.Children.Add(C25);
            TreeNodeExport C26 = new("COMPONENT_ROOM", "", "CellValue", Row, true);
            Row.Children.Add(C26);
            TreeNodeExport C27 = new("COMPONENT_SEGMENT", "", "CellValue", Row, true);
            Row.Children.Add(C27);
            TreeNodeExport C28 = new("COMPONENT_MARK", "", "CellValue", Row, true);
            Row.Children.Add(C28);

            // These three KEY_COMPONENT* entries are built without the filter argument.
            TreeNodeExport C29 = new("KEY_COMPONENT", "", "CellValue", Row);
            Row.Children.Add(C29);
            TreeNodeExport C30 = new("KEY_COMPONENT_LABEL", "", "CellValue", Row);
            Row.Children.Add(C30);
            // The ++ in this name does no harm when saved, because names become attribute values,
            // not element names.
            TreeNodeExport C31 = new("KEY_COMPONENT_++", "", "CellValue", Row);
            Row.Children.Add(C31);

            // WIRE_KEYCOUNTER is built without the filter argument, just like
            // COMPONENT_KEYCOUNTER.
            TreeNodeExport C32 = new("WIRE_KEYCOUNTER", "", "CellValue", Row);
            Row.Children.Add(C32);

            // The fourteen WIRE_* entries from WIRE_KEY to WIRE_COMMENT pass true for the filter
            // argument. The KEY_WIRE and WIRE_TYPE_GAUGE entries that follow do not.
            TreeNodeExport C33 = new("WIRE_KEY", "", "CellValue", Row, true);
            Row.Children.Add(C33);
            TreeNodeExport C34 = new("WIRE_FUNCTION", "", "CellValue", Row, true);
            Row.Children.Add(C34);
            TreeNodeExport C35 = new("WIRE_TYPE", "", "CellValue", Row, true);
            Row.Children.Add(C35);
            TreeNodeExport C36 = new("WIRE_GAUGE", "", "CellValue", Row, true);
            Row.Children.Add(C36);
            TreeNodeExport C37 = new("WIRE_STARTPOINT", "", "CellValue", Row, true);
            Row.Children.Add(C37);
            TreeNodeExport C38 = new("WIRE_CONSUMER", "", "CellValue", Row, true);
            Row.Children.Add(C38);
            TreeNodeExport C39 = new("WIRE_VOLTAGE", "", "CellValue", Row, true);
            Row.Children.Add(C39);
            TreeNodeExport C40 = new("WIRE_CURRENT", "", "CellValue", Row, true);
            Row.Children.Add(C40);
            TreeNodeExport C41 = new("WIRE_POWER", "", "CellValue", Row, true);
            Row.Children.Add(C41);
            TreeNodeExport C42 = new("WIRE_DISTANCE", "", "CellValue", Row, true);
            Row.Children.Add(C42);
            TreeNodeExport C43 = new("WIRE_MARK", "", "CellValue", Row, true);
            Row.Children.Add(C43);
            TreeNodeExport C44 = new("WIRE_CONNECTIONPOINTS", "", "CellValue", Row, true);
            Row.Children.Add(C44);
            TreeNodeExport C45 = new("WIRE_NOTE", "", "CellValue", Row, true);
            Row.Children.Add(C45);
            TreeNodeExport C46 = new("WIRE_COMMENT", "", "CellValue", Row, true);
            Row.Children.Add(C46);
            // KEY_WIRE and WIRE_TYPE_GAUGE close the CellValue group. Everything added to Row
            // after them is of type CellSpecial.
            TreeNodeExport C47 = new("KEY_WIRE", "", "CellValue", Row);
            Row.Children.Add(C47);
            TreeNodeExport C48 = new("WIRE_TYPE_GAUGE", "", "CellValue", Row);
            Row.Children.Add(C48);

            // CellSpecial entries are not CellValue, so Btn_CellFilter_Click never adds filters
            // under them. Save writes them at the third level like any other cell entry.
            TreeNodeExport C49 = new("SPECIAL_ARTICLE", "", "CellSpecial", Row);
            Row.Children.Add(C49);
            TreeNodeExport C50 = new("SPECIAL_ARTICLE_MAIN", "", "CellSpecial", Row);
            Row.Children.Add(C50);
            TreeNodeExport C51 = new("SPECIAL_ARTICLE_ADDITIONAL", "", "CellSpecial", Row);
            Row.Children.Add(C51);

            // Twelve SPECIAL_DATAPOINT_* entries of type CellSpecial, added in this fixed order.
            TreeNodeExport c101 = new("SPECIAL_DATAPOINT_BI", "", "CellSpecial", Row);
            Row.Children.Add(c101);
            TreeNodeExport c102 = new("SPECIAL_DATAPOINT_BO", "", "CellSpecial", Row);
            Row.Children.Add(c102);
            TreeNodeExport c103 = new("SPECIAL_DATAPOINT_AI", "", "CellSpecial", Row);
            Row.Children.Add(c103);
            TreeNodeExport c104 = new("SPECIAL_DATAPOINT_AO", "", "CellSpecial", Row);
            Row.Children.Add(c104);
            TreeNodeExport c105 = new("SPECIAL_DATAPOINT_KOMMUNICATION_ALL", "", "CellSpecial", Row);
            Row.Children.Add(c105);
            TreeNodeExport c106 = new("SPECIAL_DATAPOINT_KOMMUNICATION", "", "CellSpecial", Row);
            Row.Children.Add(c106);
            TreeNodeExport c107 = new("SPECIAL_DATAPOINT_FUNCTION", "", "CellSpecial", Row);
            Row.Children.Add(c107);
            TreeNodeExport c108 = new("SPECIAL_DATAPOINT_SIGNAL", "", "CellSpecial", Row);
            Row.Children.Add(c108);
            TreeNodeExport c109 = new("SPECIAL_DATAPOINT_COMMENT", "", "CellSpecial", Row);
            Row.Children.Add(c109);
            TreeNodeExport c110 = new("SPECIAL_DATAPOINT_MARK", "", "CellSpecial", Row);
            Row.Children.Add(c110);
            TreeNodeExport c111 = new("SPECIAL_DATAPOINT_KEY", "", "CellSpecial", Row);
            Row.Children.Add(c111);
            TreeNodeExport c112 = new("SPECIAL_DATAPOINT_LABEL", "", "CellSpecial", Row);
            Row.Children.Add(c112);

            // Four SPECIAL_MODUL_* entries end the Row section, after which the finished template
            // is appended to TreeExport.
            TreeNodeExport c113 = new("SPECIAL_MODUL_CPU", "", "CellSpecial", Row);
            Row.Children.Add(c113);
            TreeNodeExport c114 = new("SPECIAL_MODUL_KEY", "", "CellSpecial", Row);
            Row.Children.Add(c114);
            TreeNodeExport c115 = new("SPECIAL_MODUL_IO", "", "CellSpecial", Row);
            Row.Children.Add(c115);
            TreeNodeExport c116 = new("SPECIAL_MODUL_TYPE", "", "CellSpecial", Row);
            Row.Children.Add(c116);


            //
            TreeExport.Add(ExcelWire);
        }
        #endregion
    }
}
