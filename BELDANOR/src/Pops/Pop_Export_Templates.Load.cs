/*
 * Reads the export configuration XML and turns it into a tree of TreeNodeExport nodes appended to
 * TreeExport. The server copy is used if it exists, otherwise the local copy. Each direct child of
 * the XML root with one of eleven fixed section names becomes a root node. Its File, Sheet,
 * Filter, System and Row elements, and the cells inside them, become nested nodes; each holds a
 * parent reference and is also listed in its parent's Children. Sections are read kind by kind in
 * a fixed order. Any exception inside the try lands in one catch that resets the cursor, reports
 * it and sets loadFailed.
 */
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MahApps.Metro;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BELDANOR.StyleMessageBox;

namespace BELDANOR.Pops
{
    public partial class Pop_Export_Templates : MetroWindow, INotifyPropertyChanged, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Load returns nothing and does not empty TreeExport before adding, so whatever the
        /// collection already holds is kept alongside the new roots. Exceptions raised in the try
        /// never reach the caller; the catch handles them. A section's root is handed to TreeExport
        /// only after all of its descendants are built. So a failure part-way through keeps every
        /// root finished earlier and drops the one being built, together with all sections not yet
        /// reached.
        /// </summary>
        public void Load()
        {
            try
            {
                // Sets the WPF application-wide cursor override to the wait cursor for the whole
                // parse. It is cleared again in the catch and at the end of the method, so both
                // the normal and the failing path restore the pointer.
                Mouse.OverrideCursor = Cursors.Wait;

                XElement GesamtDataXml;
                // The server copy wins whenever File.Exists finds it; the local copy is read only
                // when the server path is missing. Example: server file present and local present,
                // so the server file is parsed; server absent and local present, so the local file
                // is parsed. Both paths are formed by appending \System\Export.config to the
                // configured folder strings.
                if (System.IO.File.Exists(BELDANOR.G_Settings.G.Pfad_ResourcenXServer + @"\System\Export.config"))
                {
                    GesamtDataXml = XElement.Load(BELDANOR.G_Settings.G.Pfad_ResourcenXServer + @"\System\Export.config");
                }
                else
                {
                    // No existence check is made on this path. If the local file is also absent,
                    // XElement.Load throws (FileNotFoundException or DirectoryNotFoundException)
                    // and control jumps to the catch, where loadFailed ends up false because
                    // neither path exists. A malformed local file throws XmlException and ends in
                    // the same catch, but then loadFailed becomes true.
                    GesamtDataXml = XElement.Load(BELDANOR.G_Settings.G.Pfad_ResourcenXLocal + @"\System\Export.config");
                }
                if (GesamtDataXml == null)
                {
                    return;
                }

                // First of eleven section loops. Elements matches only direct children of the
                // loaded root element, by exact and case-sensitive name, so an ExcelSystem element
                // nested deeper or spelled excelSystem is skipped. Every ExcelSystem section is
                // added before any ExcelWire section, whatever the file order. Example: a file
                // listing ExcelWire A and then ExcelSystem B gives TreeExport B before A. The
                // IEnumerable cast makes foreach cast each item to XElement, and that cast always
                // succeeds because Elements yields only elements.
                foreach (XElement ExcelSystemXml in ((IEnumerable)GesamtDataXml.Elements("ExcelSystem")))
                {
                    // Root node arguments: the literal section name as label, the section's Name
                    // attribute as value, the same literal as type tag, a null parent and a false
                    // flag. The null parent is what distinguishes a root; every node built below
                    // receives a non-null parent. If the Name attribute is missing, Attribute
                    // returns null and reading Value throws NullReferenceException, which aborts
                    // the whole load.
                    TreeNodeExport node = new TreeNodeExport("ExcelSystem", ExcelSystemXml.Attribute("Name").Value, "ExcelSystem", null, false);
                    // File children come first under the root, then the Sheet, Filter, System and
                    // Row groups, in this fixed order however they are interleaved in the XML.
                    // Example: XML order Row, File, Sheet gives children File, Sheet, Row. Two
                    // File elements give two File nodes, and none gives none.
                    foreach (XElement ExcelSystemFileXml in ((IEnumerable)ExcelSystemXml.Elements("File")))
                    {
                        // Only the Val attribute is read for a File; the label is the literal
                        // File, and a File element without Val throws and ends the load.
                        TreeNodeExport node_ExcelSystemFile = new TreeNodeExport("File", ExcelSystemFileXml.Attribute("Val").Value, "File", node, false);
                        node.Children.Add(node_ExcelSystemFile);
                    }
                    foreach (XElement ExcelSystemSheetXml in ((IEnumerable)ExcelSystemXml.Elements("Sheet")))
                    {
                        // Sheet entries follow the File pattern: literal label Sheet, the Val
                        // attribute, the section root as parent and a false flag. Anything nested
                        // inside a Sheet element is not read.
                        TreeNodeExport node_ExcelSystemSheet = new TreeNodeExport("Sheet", ExcelSystemSheetXml.Attribute("Val").Value, "Sheet", node, false);
                        node.Children.Add(node_ExcelSystemSheet);
                    }
                    // A Filter element directly under the section is separate from the Filter
                    // attribute read on CellValue elements further down. This element becomes a
                    // node of its own labelled Filter with its Val as value, while the attribute
                    // only sets the flag of a cell node.
                    foreach (XElement ExcelSystemFilterXml in ((IEnumerable)ExcelSystemXml.Elements("Filter")))
                    {
                        TreeNodeExport node_ExcelSystemFilter = new TreeNodeExport("Filter", ExcelSystemFilterXml.Attribute("Val").Value, "Filter", node, false);
                        node.Children.Add(node_ExcelSystemFilter);
                    }
                    foreach (XElement ExcelSystemSystemXml in ((IEnumerable)ExcelSystemXml.Elements("System")))
                    {
                        // Each System element yields a group node with the label System and an
                        // empty string as value; no attribute of the System element is read, so it
                        // may carry none. Two System elements in one section produce two separate
                        // groups, each with its own CellSystem children.
                        TreeNodeExport node_ExcelSystemSystem = new TreeNodeExport("System", "", "System", node, false);
                        // The group is linked to the root before its children are built, and the
                        // CellSystem nodes below hang off this group, not off the root. The tree
                        // therefore has three levels here: root, System, CellSystem.
                        node.Children.Add(node_ExcelSystemSystem);
                        foreach (XElement ExcelSystemSystemCellSystemXml in ((IEnumerable)ExcelSystemSystemXml.Elements("CellSystem")))
                        {
                            // Unlike File and Sheet, a CellSystem uses its Name attribute as the
                            // label and Val as the value, so both attributes must be present.
                            // Missing either throws NullReferenceException and the section root
                            // being built is never added.
                            TreeNodeExport node_ExcelSystemSystemCellSystem = new TreeNodeExport(ExcelSystemSystemCellSystemXml.Attribute("Name").Value, ExcelSystemSystemCellSystemXml.Attribute("Val").Value, "CellSystem", node_ExcelSystemSystem, false);
                            node_ExcelSystemSystem.Children.Add(node_ExcelSystemSystemCellSystem);
                        }
                    }
                    // In the ExcelSystem section only CellValue elements are read inside a Row.
                    // Any CellSpecial inside these rows is ignored, whereas every other section's
                    // Row loop below also reads CellSpecial.
                    foreach (XElement ExcelSystemRowXml in ((IEnumerable)ExcelSystemXml.Elements("Row")))
                    {
                        // The Row node's value is its Val attribute; the label is always the
                        // literal Row, so rows can be told apart only by that value or by their
                        // position among the root's children.
                        TreeNodeExport node_ExcelSystemRow = new TreeNodeExport("Row", ExcelSystemRowXml.Attribute("Val").Value, "Row", node, false);
                        node.Children.Add(node_ExcelSystemRow);
                        // CellValue elements are visited in document order and each becomes a
                        // child of the current Row node, using Name as label and Val as value.
                        foreach (XElement ExcelSystemRowCellValueXml in ((IEnumerable)ExcelSystemRowXml.Elements("CellValue")))
                        {
                            // The Filter attribute decides only the fifth constructor argument.
                            // Both branches otherwise build the same node with the same CellFilter
                            // children, and a CellValue without the attribute receives false.
                            if (ExcelSystemRowCellValueXml.Attribute("Filter") != null)
                            {
                                // The flag is true only when the attribute text is exactly TRUE,
                                // because the == string comparison is ordinal and case-sensitive.
                                // Filter="TRUE" gives true; Filter="True", Filter="1" or Filter=""
                                // give false.
                                TreeNodeExport node_ExcelSystemRowCellValue = new TreeNodeExport(ExcelSystemRowCellValueXml.Attribute("Name").Value, ExcelSystemRowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelSystemRow, ExcelSystemRowCellValueXml.Attribute("Filter").Value == "TRUE" ? true : false);
                                node_ExcelSystemRow.Children.Add(node_ExcelSystemRowCellValue);
                                // CellFilter elements nest one level below their CellValue, taking
                                // Name as label and Val as value. Their own flag is always false;
                                // a Filter attribute written on a CellFilter element is never
                                // looked at.
                                foreach (XElement ExcelSystemRowCellValueCellFilterXml in ((IEnumerable)ExcelSystemRowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelSystemRowCellValueCellFilter = new TreeNodeExport(ExcelSystemRowCellValueCellFilterXml.Attribute("Name").Value, ExcelSystemRowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelSystemRowCellValue, false);
                                    node_ExcelSystemRowCellValue.Children.Add(node_ExcelSystemRowCellValueCellFilter);
                                }
                            }
                            else
                            {
                                // This branch, without the attribute, uses the same label, value,
                                // type tag and parent as the branch above, with the flag fixed at
                                // false. A change to the node shape has to be made in both
                                // branches, or cells with and without the attribute will differ in
                                // more than the flag.
                                TreeNodeExport node_ExcelSystemRowCellValue = new TreeNodeExport(ExcelSystemRowCellValueXml.Attribute("Name").Value, ExcelSystemRowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelSystemRow, false);
                                node_ExcelSystemRow.Children.Add(node_ExcelSystemRowCellValue);
                                // The CellFilter children are read exactly as in the branch above,
                                // so the attribute on the parent has no effect on them.
                                foreach (XElement ExcelSystemRowCellValueCellFilterXml in ((IEnumerable)ExcelSystemRowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelSystemRowCellValueCellFilter = new TreeNodeExport(ExcelSystemRowCellValueCellFilterXml.Attribute("Name").Value, ExcelSystemRowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelSystemRowCellValue, false);
                                    node_ExcelSystemRowCellValue.Children.Add(node_ExcelSystemRowCellValueCellFilter);
                                }
                            }
                        }
                    }
                    // The ExcelSystem root enters TreeExport only at this point, after all its
                    // descendants exist. If an attribute was missing anywhere above in this
                    // section, the exception skips this line and the partly built root is lost.
                    TreeExport.Add(node);
                }
                // ExcelWire sections repeat the ExcelSystem layout with one addition: each Row
                // also reads its CellSpecial elements. All ExcelWire roots land after every
                // ExcelSystem root in TreeExport.
                foreach (XElement ExcelWireXml in ((IEnumerable)GesamtDataXml.Elements("ExcelWire")))
                {
                    // Root for an ExcelWire section: the literal ExcelWire as label and type tag,
                    // its Name attribute as value, a null parent and a false flag.
                    TreeNodeExport node = new TreeNodeExport("ExcelWire", ExcelWireXml.Attribute("Name").Value, "ExcelWire", null, false);
                    foreach (XElement ExcelWireFileXml in ((IEnumerable)ExcelWireXml.Elements("File")))
                    {
                        // File nodes under ExcelWire take only Val, like in every section.
                        TreeNodeExport node_ExcelWireFile = new TreeNodeExport("File", ExcelWireFileXml.Attribute("Val").Value, "File", node, false);
                        node.Children.Add(node_ExcelWireFile);
                    }
                    foreach (XElement ExcelWireSheetXml in ((IEnumerable)ExcelWireXml.Elements("Sheet")))
                    {
                        TreeNodeExport node_ExcelWireSheet = new TreeNodeExport("Sheet", ExcelWireSheetXml.Attribute("Val").Value, "Sheet", node, false);
                        node.Children.Add(node_ExcelWireSheet);
                    }
                    foreach (XElement ExcelWireFilterXml in ((IEnumerable)ExcelWireXml.Elements("Filter")))
                    {
                        TreeNodeExport node_ExcelWireFilter = new TreeNodeExport("Filter", ExcelWireFilterXml.Attribute("Val").Value, "Filter", node, false);
                        node.Children.Add(node_ExcelWireFilter);
                    }
                    // This System group reads only CellSystem elements. A CellSpecial placed
                    // inside this System element is skipped, since only the ExcelTotalArticle
                    // section reads CellSpecial under System.
                    foreach (XElement ExcelWireSystemXml in ((IEnumerable)ExcelWireXml.Elements("System")))
                    {
                        TreeNodeExport node_ExcelWireSystem = new TreeNodeExport("System", "", "System", node, false);
                        node.Children.Add(node_ExcelWireSystem);
                        foreach (XElement ExcelWireSystemCellSystemXml in ((IEnumerable)ExcelWireSystemXml.Elements("CellSystem")))
                        {
                            TreeNodeExport node_ExcelWireSystemCellSystem = new TreeNodeExport(ExcelWireSystemCellSystemXml.Attribute("Name").Value, ExcelWireSystemCellSystemXml.Attribute("Val").Value, "CellSystem", node_ExcelWireSystem, false);
                            node_ExcelWireSystem.Children.Add(node_ExcelWireSystemCellSystem);
                        }
                    }
                    // Within each Row, all CellValue nodes are added first and all CellSpecial
                    // nodes after them. Example: a Row holding CellSpecial S, CellValue V1 and
                    // CellValue V2 in that document order gets the children V1, V2, S.
                    foreach (XElement ExcelWireRowXml in ((IEnumerable)ExcelWireXml.Elements("Row")))
                    {
                        TreeNodeExport node_ExcelWireRow = new TreeNodeExport("Row", ExcelWireRowXml.Attribute("Val").Value, "Row", node, false);
                        node.Children.Add(node_ExcelWireRow);
                        foreach (XElement ExcelWireRowCellValueXml in ((IEnumerable)ExcelWireRowXml.Elements("CellValue")))
                        {
                            // Same rule for the flag as in the ExcelSystem rows: the attribute
                            // must exist and read exactly TRUE for the cell to get true.
                            if (ExcelWireRowCellValueXml.Attribute("Filter") != null)
                            {
                                TreeNodeExport node_ExcelWireRowCellValue = new TreeNodeExport(ExcelWireRowCellValueXml.Attribute("Name").Value, ExcelWireRowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelWireRow, ExcelWireRowCellValueXml.Attribute("Filter").Value == "TRUE" ? true : false);
                                node_ExcelWireRow.Children.Add(node_ExcelWireRowCellValue);
                                // CellFilter children of a filtered CellValue are built the same
                                // way as those of an unfiltered one; the flag on the parent is not
                                // passed down.
                                foreach (XElement ExcelWireRowCellValueCellFilterXml in ((IEnumerable)ExcelWireRowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelWireRowCellValueCellFilter = new TreeNodeExport(ExcelWireRowCellValueCellFilterXml.Attribute("Name").Value, ExcelWireRowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelWireRowCellValue, false);
                                    node_ExcelWireRowCellValue.Children.Add(node_ExcelWireRowCellValueCellFilter);
                                }
                            }
                            else
                            {
                                TreeNodeExport node_ExcelWireRowCellValue = new TreeNodeExport(ExcelWireRowCellValueXml.Attribute("Name").Value, ExcelWireRowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelWireRow, false);
                                node_ExcelWireRow.Children.Add(node_ExcelWireRowCellValue);
                                foreach (XElement ExcelWireRowCellValueCellFilterXml in ((IEnumerable)ExcelWireRowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelWireRowCellValueCellFilter = new TreeNodeExport(ExcelWireRowCellValueCellFilterXml.Attribute("Name").Value, ExcelWireRowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelWireRowCellValue, false);
                                    node_ExcelWireRowCellValue.Children.Add(node_ExcelWireRowCellValueCellFilter);
                                }
                            }
                        }
                        // CellSpecial nodes are children of the Row and siblings of its CellValue
                        // nodes, with Name as label and Val as value. Their flag is always false;
                        // a Filter attribute on a CellSpecial element is not read.
                        foreach (XElement ExcelWireRowCellSpecialXml in ((IEnumerable)ExcelWireRowXml.Elements("CellSpecial")))
                        {
                            TreeNodeExport node_ExcelWireRowCellSpecial = new TreeNodeExport(ExcelWireRowCellSpecialXml.Attribute("Name").Value, ExcelWireRowCellSpecialXml.Attribute("Val").Value, "CellSpecial", node_ExcelWireRow, false);
                            node_ExcelWireRow.Children.Add(node_ExcelWireRowCellSpecial);
                            // A CellSpecial may hold its own CellFilter elements. They nest under
                            // the CellSpecial node exactly as under a CellValue: Name, Val and a
                            // false flag, and each needs both attributes.
                            foreach (XElement ExcelWireRowCellSpecialCellFilterXml in ((IEnumerable)ExcelWireRowCellSpecialXml.Elements("CellFilter")))
                            {
                                TreeNodeExport node_ExcelWireRowCellSpecialCellFilter = new TreeNodeExport(ExcelWireRowCellSpecialCellFilterXml.Attribute("Name").Value, ExcelWireRowCellSpecialCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelWireRowCellSpecial, false);
                                node_ExcelWireRowCellSpecial.Children.Add(node_ExcelWireRowCellSpecialCellFilter);
                            }
                        }
                    }
                    // The finished ExcelWire root is appended after all ExcelSystem roots and
                    // after any ExcelWire roots read earlier in this loop.
                    TreeExport.Add(node);
                }
                // ExcelInterface sections are read in the same shape as ExcelWire: File, Sheet,
                // Filter, System with CellSystem, then Row with CellValue, CellSpecial and
                // CellFilter.
                foreach (XElement ExcelInterfaceXml in ((IEnumerable)GesamtDataXml.Elements("ExcelInterface")))
                {
                    // The root's label and type tag are the literal ExcelInterface. An
                    // ExcelInterface element without a Name attribute stops the load here, before
                    // any of its children are read.
                    TreeNodeExport node = new TreeNodeExport("ExcelInterface", ExcelInterfaceXml.Attribute("Name").Value, "ExcelInterface", null, false);
                    foreach (XElement ExcelInterfaceFileXml in ((IEnumerable)ExcelInterfaceXml.Elements("File")))
                    {
                        TreeNodeExport node_ExcelInterfaceFile = new TreeNodeExport("File", ExcelInterfaceFileXml.Attribute("Val").Value, "File", node, false);
                        node.Children.Add(node_ExcelInterfaceFile);
                    }
                    foreach (XElement ExcelInterfaceSheetXml in ((IEnumerable)ExcelInterfaceXml.Elements("Sheet")))
                    {
                        TreeNodeExport node_ExcelInterfaceSheet = new TreeNodeExport("Sheet", ExcelInterfaceSheetXml.Attribute("Val").Value, "Sheet", node, false);
                        node.Children.Add(node_ExcelInterfaceSheet);
                    }
                    foreach (XElement ExcelInterfaceFilterXml in ((IEnumerable)ExcelInterfaceXml.Elements("Filter")))
                    {
                        TreeNodeExport node_ExcelInterfaceFilter = new TreeNodeExport("Filter", ExcelInterfaceFilterXml.Attribute("Val").Value, "Filter", node, false);
                        node.Children.Add(node_ExcelInterfaceFilter);
                    }
                    foreach (XElement ExcelInterfaceSystemXml in ((IEnumerable)ExcelInterfaceXml.Elements("System")))
                    {
                        // The group's value is the empty string, and the System element's own
                        // attributes are not read.
                        TreeNodeExport node_ExcelInterfaceSystem = new TreeNodeExport("System", "", "System", node, false);
                        node.Children.Add(node_ExcelInterfaceSystem);
                        foreach (XElement ExcelInterfaceSystemCellSystemXml in ((IEnumerable)ExcelInterfaceSystemXml.Elements("CellSystem")))
                        {
                            // Each CellSystem needs both Name and Val.
                            TreeNodeExport node_ExcelInterfaceSystemCellSystem = new TreeNodeExport(ExcelInterfaceSystemCellSystemXml.Attribute("Name").Value, ExcelInterfaceSystemCellSystemXml.Attribute("Val").Value, "CellSystem", node_ExcelInterfaceSystem, false);
                            node_ExcelInterfaceSystem.Children.Add(node_ExcelInterfaceSystemCellSystem);
                        }
                    }
                    foreach (XElement ExcelInterfaceRowXml in ((IEnumerable)ExcelInterfaceXml.Elements("Row")))
                    {
                        // The Row's Val becomes the node's value; CellValue and CellSpecial
                        // children follow, in that order.
                        TreeNodeExport node_ExcelInterfaceRow = new TreeNodeExport("Row", ExcelInterfaceRowXml.Attribute("Val").Value, "Row", node, false);
                        node.Children.Add(node_ExcelInterfaceRow);
                        foreach (XElement ExcelInterfaceRowCellValueXml in ((IEnumerable)ExcelInterfaceRowXml.Elements("CellValue")))
                        {
                            // The flag is true only for an existing attribute reading exactly
                            // TRUE. No attribute, or any other text, gives false.
                            if (ExcelInterfaceRowCellValueXml.Attribute("Filter") != null)
                            {
                                TreeNodeExport node_ExcelInterfaceRowCellValue = new TreeNodeExport(ExcelInterfaceRowCellValueXml.Attribute("Name").Value, ExcelInterfaceRowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelInterfaceRow, ExcelInterfaceRowCellValueXml.Attribute("Filter").Value == "TRUE" ? true : false);
                                node_ExcelInterfaceRow.Children.Add(node_ExcelInterfaceRowCellValue);
                                foreach (XElement ExcelInterfaceRowCellValueCellFilterXml in ((IEnumerable)ExcelInterfaceRowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelInterfaceRowCellValueCellFilter = new TreeNodeExport(ExcelInterfaceRowCellValueCellFilterXml.Attribute("Name").Value, ExcelInterfaceRowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelInterfaceRowCellValue, false);
                                    node_ExcelInterfaceRowCellValue.Children.Add(node_ExcelInterfaceRowCellValueCellFilter);
                                }
                            }
                            else
                            {
                                TreeNodeExport node_ExcelInterfaceRowCellValue = new TreeNodeExport(ExcelInterfaceRowCellValueXml.Attribute("Name").Value, ExcelInterfaceRowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelInterfaceRow, false);
                                node_ExcelInterfaceRow.Children.Add(node_ExcelInterfaceRowCellValue);
                                foreach (XElement ExcelInterfaceRowCellValueCellFilterXml in ((IEnumerable)ExcelInterfaceRowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelInterfaceRowCellValueCellFilter = new TreeNodeExport(ExcelInterfaceRowCellValueCellFilterXml.Attribute("Name").Value, ExcelInterfaceRowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelInterfaceRowCellValue, false);
                                    node_ExcelInterfaceRowCellValue.Children.Add(node_ExcelInterfaceRowCellValueCellFilter);
                                }
                            }
                        }
                        // CellSpecial elements are collected only after the CellValue loop
                        // finishes, so in the tree they always follow the Row's CellValue nodes.
                        foreach (XElement ExcelInterfaceRowCellSpecialXml in ((IEnumerable)ExcelInterfaceRowXml.Elements("CellSpecial")))
                        {
                            TreeNodeExport node_ExcelInterfaceRowCellSpecial = new TreeNodeExport(ExcelInterfaceRowCellSpecialXml.Attribute("Name").Value, ExcelInterfaceRowCellSpecialXml.Attribute("Val").Value, "CellSpecial", node_ExcelInterfaceRow, false);
                            node_ExcelInterfaceRow.Children.Add(node_ExcelInterfaceRowCellSpecial);
                            // CellFilter under CellSpecial is read with Name and Val and given the
                            // constant false flag.
                            foreach (XElement ExcelInterfaceRowCellSpecialCellFilterXml in ((IEnumerable)ExcelInterfaceRowCellSpecialXml.Elements("CellFilter")))
                            {
                                TreeNodeExport node_ExcelInterfaceRowCellSpecialCellFilter = new TreeNodeExport(ExcelInterfaceRowCellSpecialCellFilterXml.Attribute("Name").Value, ExcelInterfaceRowCellSpecialCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelInterfaceRowCellSpecial, false);
                                node_ExcelInterfaceRowCellSpecial.Children.Add(node_ExcelInterfaceRowCellSpecialCellFilter);
                            }
                        }
                    }
                    // ExcelInterface roots are appended after the ExcelWire roots, in the order
                    // the ExcelInterface elements appear in the file.
                    TreeExport.Add(node);
                }
                // ExcelArticle sections use the same reader as ExcelWire and ExcelInterface. They
                // differ only in the element name matched and the literal placed in the root's
                // label and type tag.
                foreach (XElement ExcelArticleXml in ((IEnumerable)GesamtDataXml.Elements("ExcelArticle")))
                {
                    // The value of an ExcelArticle root is its Name attribute; two sections with
                    // the same Name yield two separate roots, and no duplicate check is made.
                    TreeNodeExport node = new TreeNodeExport("ExcelArticle", ExcelArticleXml.Attribute("Name").Value, "ExcelArticle", null, false);
                    foreach (XElement ExcelArticleFileXml in ((IEnumerable)ExcelArticleXml.Elements("File")))
                    {
                        TreeNodeExport node_ExcelArticleFile = new TreeNodeExport("File", ExcelArticleFileXml.Attribute("Val").Value, "File", node, false);
                        node.Children.Add(node_ExcelArticleFile);
                    }
                    foreach (XElement ExcelArticleSheetXml in ((IEnumerable)ExcelArticleXml.Elements("Sheet")))
                    {
                        TreeNodeExport node_ExcelArticleSheet = new TreeNodeExport("Sheet", ExcelArticleSheetXml.Attribute("Val").Value, "Sheet", node, false);
                        node.Children.Add(node_ExcelArticleSheet);
                    }
                    foreach (XElement ExcelArticleFilterXml in ((IEnumerable)ExcelArticleXml.Elements("Filter")))
                    {
                        TreeNodeExport node_ExcelArticleFilter = new TreeNodeExport("Filter", ExcelArticleFilterXml.Attribute("Val").Value, "Filter", node, false);
                        node.Children.Add(node_ExcelArticleFilter);
                    }
                    foreach (XElement ExcelArticleSystemXml in ((IEnumerable)ExcelArticleXml.Elements("System")))
                    {
                        // An empty System group, created even when the System element contains no
                        // CellSystem at all.
                        TreeNodeExport node_ExcelArticleSystem = new TreeNodeExport("System", "", "System", node, false);
                        node.Children.Add(node_ExcelArticleSystem);
                        foreach (XElement ExcelArticleSystemCellSystemXml in ((IEnumerable)ExcelArticleSystemXml.Elements("CellSystem")))
                        {
                            TreeNodeExport node_ExcelArticleSystemCellSystem = new TreeNodeExport(ExcelArticleSystemCellSystemXml.Attribute("Name").Value, ExcelArticleSystemCellSystemXml.Attribute("Val").Value, "CellSystem", node_ExcelArticleSystem, false);
                            node_ExcelArticleSystem.Children.Add(node_ExcelArticleSystemCellSystem);
                        }
                    }
                    // Each Row under ExcelArticle becomes a node whose children are its CellValue
                    // nodes followed by its CellSpecial nodes.
                    foreach (XElement ExcelArticleRowXml in ((IEnumerable)ExcelArticleXml.Elements("Row")))
                    {
                        TreeNodeExport node_ExcelArticleRow = new TreeNodeExport("Row", ExcelArticleRowXml.Attribute("Val").Value, "Row", node, false);
                        node.Children.Add(node_ExcelArticleRow);
                        foreach (XElement ExcelArticleRowCellValueXml in ((IEnumerable)ExcelArticleRowXml.Elements("CellValue")))
                        {
                            // Attribute present: the flag follows the TRUE comparison. Attribute
                            // absent: the else branch passes false.
                            if (ExcelArticleRowCellValueXml.Attribute("Filter") != null)
                            {
                                TreeNodeExport node_ExcelArticleRowCellValue = new TreeNodeExport(ExcelArticleRowCellValueXml.Attribute("Name").Value, ExcelArticleRowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelArticleRow, ExcelArticleRowCellValueXml.Attribute("Filter").Value == "TRUE" ? true : false);
                                node_ExcelArticleRow.Children.Add(node_ExcelArticleRowCellValue);
                                foreach (XElement ExcelArticleRowCellValueCellFilterXml in ((IEnumerable)ExcelArticleRowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelArticleRowCellValueCellFilter = new TreeNodeExport(ExcelArticleRowCellValueCellFilterXml.Attribute("Name").Value, ExcelArticleRowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelArticleRowCellValue, false);
                                    node_ExcelArticleRowCellValue.Children.Add(node_ExcelArticleRowCellValueCellFilter);
                                }
                            }
                            else
                            {
                                TreeNodeExport node_ExcelArticleRowCellValue = new TreeNodeExport(ExcelArticleRowCellValueXml.Attribute("Name").Value, ExcelArticleRowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelArticleRow, false);
                                node_ExcelArticleRow.Children.Add(node_ExcelArticleRowCellValue);
                                foreach (XElement ExcelArticleRowCellValueCellFilterXml in ((IEnumerable)ExcelArticleRowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelArticleRowCellValueCellFilter = new TreeNodeExport(ExcelArticleRowCellValueCellFilterXml.Attribute("Name").Value, ExcelArticleRowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelArticleRowCellValue, false);
                                    node_ExcelArticleRowCellValue.Children.Add(node_ExcelArticleRowCellValueCellFilter);
                                }
                            }
                        }
                        // CellSpecial entries here never consult a Filter attribute, unlike the
                        // CellValue entries above.
                        foreach (XElement ExcelArticleRowCellSpecialXml in ((IEnumerable)ExcelArticleRowXml.Elements("CellSpecial")))
                        {
                            TreeNodeExport node_ExcelArticleRowCellSpecial = new TreeNodeExport(ExcelArticleRowCellSpecialXml.Attribute("Name").Value, ExcelArticleRowCellSpecialXml.Attribute("Val").Value, "CellSpecial", node_ExcelArticleRow, false);
                            node_ExcelArticleRow.Children.Add(node_ExcelArticleRowCellSpecial);
                            foreach (XElement ExcelArticleRowCellSpecialCellFilterXml in ((IEnumerable)ExcelArticleRowCellSpecialXml.Elements("CellFilter")))
                            {
                                TreeNodeExport node_ExcelArticleRowCellSpecialCellFilter = new TreeNodeExport(ExcelArticleRowCellSpecialCellFilterXml.Attribute("Name").Value, ExcelArticleRowCellSpecialCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelArticleRowCellSpecial, false);
                                node_ExcelArticleRowCellSpecial.Children.Add(node_ExcelArticleRowCellSpecialCellFilter);
                            }
                        }
                    }
                    // ExcelArticle roots follow the ExcelInterface roots in TreeExport.
                    TreeExport.Add(node);
                }
                // ExcelDatapoint sections are read with the same layout as ExcelArticle. The only
                // difference is the element name matched and the literal used in the root's label
                // and type tag.
                foreach (XElement ExcelDatapointXml in ((IEnumerable)GesamtDataXml.Elements("ExcelDatapoint")))
                {
                    // The root's value is the section's Name attribute, and its parent is null
                    // like every section root.
                    TreeNodeExport node = new TreeNodeExport("ExcelDatapoint", ExcelDatapointXml.Attribute("Name").Value, "ExcelDatapoint", null, false);
                    foreach (XElement ExcelDatapointFileXml in ((IEnumerable)ExcelDatapointXml.Elements("File")))
                    {
                        TreeNodeExport node_ExcelDatapointFile = new TreeNodeExport("File", ExcelDatapointFileXml.Attribute("Val").Value, "File", node, false);
                        node.Children.Add(node_ExcelDatapointFile);
                    }
                    foreach (XElement ExcelDatapointSheetXml in ((IEnumerable)ExcelDatapointXml.Elements("Sheet")))
                    {
                        TreeNodeExport node_ExcelDatapointSheet = new TreeNodeExport("Sheet", ExcelDatapointSheetXml.Attribute("Val").Value, "Sheet", node, false);
                        node.Children.Add(node_ExcelDatapointSheet);
                    }
                    foreach (XElement ExcelDatapointFilterXml in ((IEnumerable)ExcelDatapointXml.Elements("Filter")))
                    {
                        TreeNodeExport node_ExcelDatapointFilter = new TreeNodeExport("Filter", ExcelDatapointFilterXml.Attribute("Val").Value, "Filter", node, false);
                        node.Children.Add(node_ExcelDatapointFilter);
                    }
                    foreach (XElement ExcelDatapointSystemXml in ((IEnumerable)ExcelDatapointXml.Elements("System")))
                    {
                        // The System group gets its CellSystem children below; a System element
                        // containing only other elements yields an empty group.
                        TreeNodeExport node_ExcelDatapointSystem = new TreeNodeExport("System", "", "System", node, false);
                        node.Children.Add(node_ExcelDatapointSystem);
                        foreach (XElement ExcelDatapointSystemCellSystemXml in ((IEnumerable)ExcelDatapointSystemXml.Elements("CellSystem")))
                        {
                            TreeNodeExport node_ExcelDatapointSystemCellSystem = new TreeNodeExport(ExcelDatapointSystemCellSystemXml.Attribute("Name").Value, ExcelDatapointSystemCellSystemXml.Attribute("Val").Value, "CellSystem", node_ExcelDatapointSystem, false);
                            node_ExcelDatapointSystem.Children.Add(node_ExcelDatapointSystemCellSystem);
                        }
                    }
                    // One Row node per Row element, labelled Row and valued with Val.
                    foreach (XElement ExcelDatapointRowXml in ((IEnumerable)ExcelDatapointXml.Elements("Row")))
                    {
                        TreeNodeExport node_ExcelDatapointRow = new TreeNodeExport("Row", ExcelDatapointRowXml.Attribute("Val").Value, "Row", node, false);
                        node.Children.Add(node_ExcelDatapointRow);
                        foreach (XElement ExcelDatapointRowCellValueXml in ((IEnumerable)ExcelDatapointRowXml.Elements("CellValue")))
                        {
                            // The Filter check decides only the flag of the CellValue node; its
                            // CellFilter children come out the same either way.
                            if (ExcelDatapointRowCellValueXml.Attribute("Filter") != null)
                            {
                                TreeNodeExport node_ExcelDatapointRowCellValue = new TreeNodeExport(ExcelDatapointRowCellValueXml.Attribute("Name").Value, ExcelDatapointRowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelDatapointRow, ExcelDatapointRowCellValueXml.Attribute("Filter").Value == "TRUE" ? true : false);
                                node_ExcelDatapointRow.Children.Add(node_ExcelDatapointRowCellValue);
                                foreach (XElement ExcelDatapointRowCellValueCellFilterXml in ((IEnumerable)ExcelDatapointRowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelDatapointRowCellValueCellFilter = new TreeNodeExport(ExcelDatapointRowCellValueCellFilterXml.Attribute("Name").Value, ExcelDatapointRowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelDatapointRowCellValue, false);
                                    node_ExcelDatapointRowCellValue.Children.Add(node_ExcelDatapointRowCellValueCellFilter);
                                }
                            }
                            else
                            {
                                TreeNodeExport node_ExcelDatapointRowCellValue = new TreeNodeExport(ExcelDatapointRowCellValueXml.Attribute("Name").Value, ExcelDatapointRowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelDatapointRow, false);
                                node_ExcelDatapointRow.Children.Add(node_ExcelDatapointRowCellValue);
                                foreach (XElement ExcelDatapointRowCellValueCellFilterXml in ((IEnumerable)ExcelDatapointRowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelDatapointRowCellValueCellFilter = new TreeNodeExport(ExcelDatapointRowCellValueCellFilterXml.Attribute("Name").Value, ExcelDatapointRowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelDatapointRowCellValue, false);
                                    node_ExcelDatapointRowCellValue.Children.Add(node_ExcelDatapointRowCellValueCellFilter);
                                }
                            }
                        }
                        // CellSpecial nodes come after all CellValue nodes of the same Row, each
                        // with its own CellFilter children.
                        foreach (XElement ExcelDatapointRowCellSpecialXml in ((IEnumerable)ExcelDatapointRowXml.Elements("CellSpecial")))
                        {
                            TreeNodeExport node_ExcelDatapointRowCellSpecial = new TreeNodeExport(ExcelDatapointRowCellSpecialXml.Attribute("Name").Value, ExcelDatapointRowCellSpecialXml.Attribute("Val").Value, "CellSpecial", node_ExcelDatapointRow, false);
                            node_ExcelDatapointRow.Children.Add(node_ExcelDatapointRowCellSpecial);
                            foreach (XElement ExcelDatapointRowCellSpecialCellFilterXml in ((IEnumerable)ExcelDatapointRowCellSpecialXml.Elements("CellFilter")))
                            {
                                TreeNodeExport node_ExcelDatapointRowCellSpecialCellFilter = new TreeNodeExport(ExcelDatapointRowCellSpecialCellFilterXml.Attribute("Name").Value, ExcelDatapointRowCellSpecialCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelDatapointRowCellSpecial, false);
                                node_ExcelDatapointRowCellSpecial.Children.Add(node_ExcelDatapointRowCellSpecialCellFilter);
                            }
                        }
                    }
                    // ExcelDatapoint roots follow the ExcelArticle roots.
                    TreeExport.Add(node);
                }
                // ExcelComponent is the only section whose Rows also read SubRow elements. Each
                // Row's children come out as all CellValue nodes, then all SubRow nodes, then all
                // CellSpecial nodes.
                foreach (XElement ExcelComponentXml in ((IEnumerable)GesamtDataXml.Elements("ExcelComponent")))
                {
                    // The root's label and type tag are the literal ExcelComponent, and its value
                    // is the section's Name attribute.
                    TreeNodeExport node = new TreeNodeExport("ExcelComponent", ExcelComponentXml.Attribute("Name").Value, "ExcelComponent", null, false);
                    foreach (XElement ExcelComponentFileXml in ((IEnumerable)ExcelComponentXml.Elements("File")))
                    {
                        TreeNodeExport node_ExcelComponentFile = new TreeNodeExport("File", ExcelComponentFileXml.Attribute("Val").Value, "File", node, false);
                        node.Children.Add(node_ExcelComponentFile);
                    }
                    foreach (XElement ExcelComponentSheetXml in ((IEnumerable)ExcelComponentXml.Elements("Sheet")))
                    {
                        TreeNodeExport node_ExcelComponentSheet = new TreeNodeExport("Sheet", ExcelComponentSheetXml.Attribute("Val").Value, "Sheet", node, false);
                        node.Children.Add(node_ExcelComponentSheet);
                    }
                    foreach (XElement ExcelComponentFilterXml in ((IEnumerable)ExcelComponentXml.Elements("Filter")))
                    {
                        TreeNodeExport node_ExcelComponentFilter = new TreeNodeExport("Filter", ExcelComponentFilterXml.Attribute("Val").Value, "Filter", node, false);
                        node.Children.Add(node_ExcelComponentFilter);
                    }
                    foreach (XElement ExcelComponentSystemXml in ((IEnumerable)ExcelComponentXml.Elements("System")))
                    {
                        TreeNodeExport node_ExcelComponentSystem = new TreeNodeExport("System", "", "System", node, false);
                        node.Children.Add(node_ExcelComponentSystem);
                        foreach (XElement ExcelComponentSystemCellSystemXml in ((IEnumerable)ExcelComponentSystemXml.Elements("CellSystem")))
                        {
                            TreeNodeExport node_ExcelComponentSystemCellSystem = new TreeNodeExport(ExcelComponentSystemCellSystemXml.Attribute("Name").Value, ExcelComponentSystemCellSystemXml.Attribute("Val").Value, "CellSystem", node_ExcelComponentSystem, false);
                            node_ExcelComponentSystem.Children.Add(node_ExcelComponentSystemCellSystem);
                        }
                    }
                    foreach (XElement ExcelComponentRowXml in ((IEnumerable)ExcelComponentXml.Elements("Row")))
                    {
                        // Row nodes here can have three kinds of children, unlike the two in the
                        // sections above.
                        TreeNodeExport node_ExcelComponentRow = new TreeNodeExport("Row", ExcelComponentRowXml.Attribute("Val").Value, "Row", node, false);
                        node.Children.Add(node_ExcelComponentRow);
                        foreach (XElement ExcelComponentRowCellValueXml in ((IEnumerable)ExcelComponentRowXml.Elements("CellValue")))
                        {
                            // CellValue elements directly under a Row keep the usual Filter
                            // handling and CellFilter children; only those inside a SubRow are
                            // read differently.
                            if (ExcelComponentRowCellValueXml.Attribute("Filter") != null)
                            {
                                TreeNodeExport node_ExcelComponentRowCellValue = new TreeNodeExport(ExcelComponentRowCellValueXml.Attribute("Name").Value, ExcelComponentRowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelComponentRow, ExcelComponentRowCellValueXml.Attribute("Filter").Value == "TRUE" ? true : false);
                                node_ExcelComponentRow.Children.Add(node_ExcelComponentRowCellValue);
                                foreach (XElement ExcelComponentRowCellValueCellFilterXml in ((IEnumerable)ExcelComponentRowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelComponentRowCellValueCellFilter = new TreeNodeExport(ExcelComponentRowCellValueCellFilterXml.Attribute("Name").Value, ExcelComponentRowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelComponentRowCellValue, false);
                                    node_ExcelComponentRowCellValue.Children.Add(node_ExcelComponentRowCellValueCellFilter);
                                }
                            }
                            else
                            {
                                TreeNodeExport node_ExcelComponentRowCellValue = new TreeNodeExport(ExcelComponentRowCellValueXml.Attribute("Name").Value, ExcelComponentRowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelComponentRow, false);
                                node_ExcelComponentRow.Children.Add(node_ExcelComponentRowCellValue);
                                foreach (XElement ExcelComponentRowCellValueCellFilterXml in ((IEnumerable)ExcelComponentRowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelComponentRowCellValueCellFilter = new TreeNodeExport(ExcelComponentRowCellValueCellFilterXml.Attribute("Name").Value, ExcelComponentRowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelComponentRowCellValue, false);
                                    node_ExcelComponentRowCellValue.Children.Add(node_ExcelComponentRowCellValueCellFilter);
                                }
                            }
                        }
                        // A SubRow node takes the element's Name and Val, and its parent is the
                        // Row. This adds a fourth level: root, Row, SubRow, CellValue.
                        foreach (XElement ExcelComponentRowSubRowXxlXml in ((IEnumerable)ExcelComponentRowXml.Elements("SubRow")))
                        {
                            // Both Name and Val are required on a SubRow; missing either throws
                            // and drops this ExcelComponent root.
                            TreeNodeExport node_ExcelComponentRowSubRowXxl = new TreeNodeExport(ExcelComponentRowSubRowXxlXml.Attribute("Name").Value, ExcelComponentRowSubRowXxlXml.Attribute("Val").Value, "SubRow", node_ExcelComponentRow, false);
                            node_ExcelComponentRow.Children.Add(node_ExcelComponentRowSubRowXxl);
                            // CellValue elements inside a SubRow are read without the Filter check
                            // and without CellFilter children, so a CellFilter nested here never
                            // becomes a node.
                            foreach (XElement ExcelComponentRowSubRowXxlCellValueXml in ((IEnumerable)ExcelComponentRowSubRowXxlXml.Elements("CellValue")))
                            {
                                // The flag is the constant false: Filter="TRUE" on a SubRow's
                                // CellValue gives the same node as no attribute at all.
                                TreeNodeExport node_ExcelComponentRowSubRowXxlCellValue = new TreeNodeExport(ExcelComponentRowSubRowXxlCellValueXml.Attribute("Name").Value, ExcelComponentRowSubRowXxlCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelComponentRowSubRowXxl, false);
                                node_ExcelComponentRowSubRowXxl.Children.Add(node_ExcelComponentRowSubRowXxlCellValue);
                            }
                        }
                        // CellSpecial follows SubRow in the children list. Example: a Row
                        // containing CellSpecial S, SubRow R and CellValue V in that order yields
                        // the children V, R, S.
                        foreach (XElement ExcelComponentRowCellSpecialXml in ((IEnumerable)ExcelComponentRowXml.Elements("CellSpecial")))
                        {
                            TreeNodeExport node_ExcelComponentRowCellSpecial = new TreeNodeExport(ExcelComponentRowCellSpecialXml.Attribute("Name").Value, ExcelComponentRowCellSpecialXml.Attribute("Val").Value, "CellSpecial", node_ExcelComponentRow, false);
                            node_ExcelComponentRow.Children.Add(node_ExcelComponentRowCellSpecial);
                            foreach (XElement ExcelComponentRowCellSpecialCellFilterXml in ((IEnumerable)ExcelComponentRowCellSpecialXml.Elements("CellFilter")))
                            {
                                TreeNodeExport node_ExcelComponentRowCellSpecialCellFilter = new TreeNodeExport(ExcelComponentRowCellSpecialCellFilterXml.Attribute("Name").Value, ExcelComponentRowCellSpecialCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelComponentRowCellSpecial, false);
                                node_ExcelComponentRowCellSpecial.Children.Add(node_ExcelComponentRowCellSpecialCellFilter);
                            }
                        }
                    }
                    // ExcelComponent roots follow the ExcelDatapoint roots.
                    TreeExport.Add(node);
                }
                // ExcelTotalArticle differs from the other sections inside System: its groups read
                // CellSpecial elements besides CellSystem. Its Rows are read like those of
                // ExcelWire.
                foreach (XElement ExcelTotalArticleXml in ((IEnumerable)GesamtDataXml.Elements("ExcelTotalArticle")))
                {
                    // The root's label and type tag are the literal ExcelTotalArticle, and its
                    // value is the Name attribute.
                    TreeNodeExport node = new TreeNodeExport("ExcelTotalArticle", ExcelTotalArticleXml.Attribute("Name").Value, "ExcelTotalArticle", null, false);
                    foreach (XElement ExcelTotalArticleFileXml in ((IEnumerable)ExcelTotalArticleXml.Elements("File")))
                    {
                        TreeNodeExport node_ExcelTotalArticleFile = new TreeNodeExport("File", ExcelTotalArticleFileXml.Attribute("Val").Value, "File", node, false);
                        node.Children.Add(node_ExcelTotalArticleFile);
                    }
                    foreach (XElement ExcelTotalArticleSheetXml in ((IEnumerable)ExcelTotalArticleXml.Elements("Sheet")))
                    {
                        TreeNodeExport node_ExcelTotalArticleSheet = new TreeNodeExport("Sheet", ExcelTotalArticleSheetXml.Attribute("Val").Value, "Sheet", node, false);
                        node.Children.Add(node_ExcelTotalArticleSheet);
                    }
                    foreach (XElement ExcelTotalArticleFilterXml in ((IEnumerable)ExcelTotalArticleXml.Elements("Filter")))
                    {
                        TreeNodeExport node_ExcelTotalArticleFilter = new TreeNodeExport("Filter", ExcelTotalArticleFilterXml.Attribute("Val").Value, "Filter", node, false);
                        node.Children.Add(node_ExcelTotalArticleFilter);
                    }
                    foreach (XElement ExcelTotalArticleSystemXml in ((IEnumerable)ExcelTotalArticleXml.Elements("System")))
                    {
                        // The System group collects both CellSystem and CellSpecial children in
                        // this section.
                        TreeNodeExport node_ExcelTotalArticleSystem = new TreeNodeExport("System", "", "System", node, false);
                        node.Children.Add(node_ExcelTotalArticleSystem);
                        foreach (XElement ExcelTotalArticleSystemCellSystemXml in ((IEnumerable)ExcelTotalArticleSystemXml.Elements("CellSystem")))
                        {
                            TreeNodeExport node_ExcelTotalArticleSystemCellSystem = new TreeNodeExport(ExcelTotalArticleSystemCellSystemXml.Attribute("Name").Value, ExcelTotalArticleSystemCellSystemXml.Attribute("Val").Value, "CellSystem", node_ExcelTotalArticleSystem, false);
                            node_ExcelTotalArticleSystem.Children.Add(node_ExcelTotalArticleSystemCellSystem);
                        }
                        // CellSpecial nodes under System come after all CellSystem nodes of the
                        // same group, take Name and Val, and get false as flag. Unlike CellSpecial
                        // under a Row, no CellFilter elements are read for them. Example: a System
                        // with CellSpecial C and CellSystem S gives the children S, C.
                        foreach (XElement ExcelTotalArticleSystemCellSpecialXml in ((IEnumerable)ExcelTotalArticleSystemXml.Elements("CellSpecial")))
                        {
                            TreeNodeExport node_ExcelTotalArticleSystemCellSpecial = new TreeNodeExport(ExcelTotalArticleSystemCellSpecialXml.Attribute("Name").Value, ExcelTotalArticleSystemCellSpecialXml.Attribute("Val").Value, "CellSpecial", node_ExcelTotalArticleSystem, false);
                            node_ExcelTotalArticleSystem.Children.Add(node_ExcelTotalArticleSystemCellSpecial);
                        }
                    }
                    // Rows here have CellValue and CellSpecial children, both with CellFilter
                    // grandchildren.
                    foreach (XElement ExcelTotalArticleRowXml in ((IEnumerable)ExcelTotalArticleXml.Elements("Row")))
                    {
                        TreeNodeExport node_ExcelTotalArticleRow = new TreeNodeExport("Row", ExcelTotalArticleRowXml.Attribute("Val").Value, "Row", node, false);
                        node.Children.Add(node_ExcelTotalArticleRow);
                        foreach (XElement ExcelTotalArticleRowCellValueXml in ((IEnumerable)ExcelTotalArticleRowXml.Elements("CellValue")))
                        {
                            // The TRUE-only comparison again sets the CellValue flag; lowercase
                            // true in the file gives false.
                            if (ExcelTotalArticleRowCellValueXml.Attribute("Filter") != null)
                            {
                                TreeNodeExport node_ExcelTotalArticleRowCellValue = new TreeNodeExport(ExcelTotalArticleRowCellValueXml.Attribute("Name").Value, ExcelTotalArticleRowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelTotalArticleRow, ExcelTotalArticleRowCellValueXml.Attribute("Filter").Value == "TRUE" ? true : false);
                                node_ExcelTotalArticleRow.Children.Add(node_ExcelTotalArticleRowCellValue);
                                foreach (XElement ExcelTotalArticleRowCellValueCellFilterXml in ((IEnumerable)ExcelTotalArticleRowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelTotalArticleRowCellValueCellFilter = new TreeNodeExport(ExcelTotalArticleRowCellValueCellFilterXml.Attribute("Name").Value, ExcelTotalArticleRowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelTotalArticleRowCellValue, false);
                                    node_ExcelTotalArticleRowCellValue.Children.Add(node_ExcelTotalArticleRowCellValueCellFilter);
                                }
                            }
                            else
                            {
                                TreeNodeExport node_ExcelTotalArticleRowCellValue = new TreeNodeExport(ExcelTotalArticleRowCellValueXml.Attribute("Name").Value, ExcelTotalArticleRowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelTotalArticleRow, false);
                                node_ExcelTotalArticleRow.Children.Add(node_ExcelTotalArticleRowCellValue);
                                foreach (XElement ExcelTotalArticleRowCellValueCellFilterXml in ((IEnumerable)ExcelTotalArticleRowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelTotalArticleRowCellValueCellFilter = new TreeNodeExport(ExcelTotalArticleRowCellValueCellFilterXml.Attribute("Name").Value, ExcelTotalArticleRowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelTotalArticleRowCellValue, false);
                                    node_ExcelTotalArticleRowCellValue.Children.Add(node_ExcelTotalArticleRowCellValueCellFilter);
                                }
                            }
                        }
                        // Row-level CellSpecial entries here carry CellFilter children, while the
                        // System-level ones above do not.
                        foreach (XElement ExcelTotalArticleRowCellSpecialXml in ((IEnumerable)ExcelTotalArticleRowXml.Elements("CellSpecial")))
                        {
                            TreeNodeExport node_ExcelTotalArticleRowCellSpecial = new TreeNodeExport(ExcelTotalArticleRowCellSpecialXml.Attribute("Name").Value, ExcelTotalArticleRowCellSpecialXml.Attribute("Val").Value, "CellSpecial", node_ExcelTotalArticleRow, false);
                            node_ExcelTotalArticleRow.Children.Add(node_ExcelTotalArticleRowCellSpecial);
                            foreach (XElement ExcelTotalArticleRowCellSpecialCellFilterXml in ((IEnumerable)ExcelTotalArticleRowCellSpecialXml.Elements("CellFilter")))
                            {
                                TreeNodeExport node_ExcelTotalArticleRowCellSpecialCellFilter = new TreeNodeExport(ExcelTotalArticleRowCellSpecialCellFilterXml.Attribute("Name").Value, ExcelTotalArticleRowCellSpecialCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelTotalArticleRowCellSpecial, false);
                                node_ExcelTotalArticleRowCellSpecial.Children.Add(node_ExcelTotalArticleRowCellSpecialCellFilter);
                            }
                        }
                    }
                    // ExcelTotalArticle roots follow the ExcelComponent roots.
                    TreeExport.Add(node);
                }
                // ExcelMatch sections are read with the ExcelWire layout: no SubRow, and no
                // CellSpecial under System.
                foreach (XElement ExcelMatchXml in ((IEnumerable)GesamtDataXml.Elements("ExcelMatch")))
                {
                    // The root's label and type tag are the literal ExcelMatch, and its value
                    // comes from the Name attribute.
                    TreeNodeExport node = new TreeNodeExport("ExcelMatch", ExcelMatchXml.Attribute("Name").Value, "ExcelMatch", null, false);
                    foreach (XElement ExcelMatchFileXml in ((IEnumerable)ExcelMatchXml.Elements("File")))
                    {
                        TreeNodeExport node_ExcelMatchFile = new TreeNodeExport("File", ExcelMatchFileXml.Attribute("Val").Value, "File", node, false);
                        node.Children.Add(node_ExcelMatchFile);
                    }
                    foreach (XElement ExcelMatchSheetXml in ((IEnumerable)ExcelMatchXml.Elements("Sheet")))
                    {
                        TreeNodeExport node_ExcelMatchSheet = new TreeNodeExport("Sheet", ExcelMatchSheetXml.Attribute("Val").Value, "Sheet", node, false);
                        node.Children.Add(node_ExcelMatchSheet);
                    }
                    foreach (XElement ExcelMatchFilterXml in ((IEnumerable)ExcelMatchXml.Elements("Filter")))
                    {
                        TreeNodeExport node_ExcelMatchFilter = new TreeNodeExport("Filter", ExcelMatchFilterXml.Attribute("Val").Value, "Filter", node, false);
                        node.Children.Add(node_ExcelMatchFilter);
                    }
                    foreach (XElement ExcelMatchSystemXml in ((IEnumerable)ExcelMatchXml.Elements("System")))
                    {
                        TreeNodeExport node_ExcelMatchSystem = new TreeNodeExport("System", "", "System", node, false);
                        node.Children.Add(node_ExcelMatchSystem);
                        foreach (XElement ExcelMatchSystemCellSystemXml in ((IEnumerable)ExcelMatchSystemXml.Elements("CellSystem")))
                        {
                            TreeNodeExport node_ExcelMatchSystemCellSystem = new TreeNodeExport(ExcelMatchSystemCellSystemXml.Attribute("Name").Value, ExcelMatchSystemCellSystemXml.Attribute("Val").Value, "CellSystem", node_ExcelMatchSystem, false);
                            node_ExcelMatchSystem.Children.Add(node_ExcelMatchSystemCellSystem);
                        }
                    }
                    // Each Row gives CellValue nodes first and CellSpecial nodes after them.
                    foreach (XElement ExcelMatchRowXml in ((IEnumerable)ExcelMatchXml.Elements("Row")))
                    {
                        TreeNodeExport node_ExcelMatchRow = new TreeNodeExport("Row", ExcelMatchRowXml.Attribute("Val").Value, "Row", node, false);
                        node.Children.Add(node_ExcelMatchRow);
                        foreach (XElement ExcelMatchRowCellValueXml in ((IEnumerable)ExcelMatchRowXml.Elements("CellValue")))
                        {
                            // The flag is true only for a Filter attribute reading exactly TRUE.
                            if (ExcelMatchRowCellValueXml.Attribute("Filter") != null)
                            {
                                TreeNodeExport node_ExcelMatchRowCellValue = new TreeNodeExport(ExcelMatchRowCellValueXml.Attribute("Name").Value, ExcelMatchRowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelMatchRow, ExcelMatchRowCellValueXml.Attribute("Filter").Value == "TRUE" ? true : false);
                                node_ExcelMatchRow.Children.Add(node_ExcelMatchRowCellValue);
                                foreach (XElement ExcelMatchRowCellValueCellFilterXml in ((IEnumerable)ExcelMatchRowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelMatchRowCellValueCellFilter = new TreeNodeExport(ExcelMatchRowCellValueCellFilterXml.Attribute("Name").Value, ExcelMatchRowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelMatchRowCellValue, false);
                                    node_ExcelMatchRowCellValue.Children.Add(node_ExcelMatchRowCellValueCellFilter);
                                }
                            }
                            else
                            {
                                TreeNodeExport node_ExcelMatchRowCellValue = new TreeNodeExport(ExcelMatchRowCellValueXml.Attribute("Name").Value, ExcelMatchRowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelMatchRow, false);
                                node_ExcelMatchRow.Children.Add(node_ExcelMatchRowCellValue);
                                foreach (XElement ExcelMatchRowCellValueCellFilterXml in ((IEnumerable)ExcelMatchRowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelMatchRowCellValueCellFilter = new TreeNodeExport(ExcelMatchRowCellValueCellFilterXml.Attribute("Name").Value, ExcelMatchRowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelMatchRowCellValue, false);
                                    node_ExcelMatchRowCellValue.Children.Add(node_ExcelMatchRowCellValueCellFilter);
                                }
                            }
                        }
                        // CellSpecial nodes, each with optional CellFilter children, sit under the
                        // Row.
                        foreach (XElement ExcelMatchRowCellSpecialXml in ((IEnumerable)ExcelMatchRowXml.Elements("CellSpecial")))
                        {
                            TreeNodeExport node_ExcelMatchRowCellSpecial = new TreeNodeExport(ExcelMatchRowCellSpecialXml.Attribute("Name").Value, ExcelMatchRowCellSpecialXml.Attribute("Val").Value, "CellSpecial", node_ExcelMatchRow, false);
                            node_ExcelMatchRow.Children.Add(node_ExcelMatchRowCellSpecial);
                            foreach (XElement ExcelMatchRowCellSpecialCellFilterXml in ((IEnumerable)ExcelMatchRowCellSpecialXml.Elements("CellFilter")))
                            {
                                TreeNodeExport node_ExcelMatchRowCellSpecialCellFilter = new TreeNodeExport(ExcelMatchRowCellSpecialCellFilterXml.Attribute("Name").Value, ExcelMatchRowCellSpecialCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelMatchRowCellSpecial, false);
                                node_ExcelMatchRowCellSpecial.Children.Add(node_ExcelMatchRowCellSpecialCellFilter);
                            }
                        }
                    }
                    // ExcelMatch roots follow the ExcelTotalArticle roots.
                    TreeExport.Add(node);
                }
                // Elements compares whole names, so this loop picks up only elements named exactly
                // ExcelFL05. ExcelFL05BW sections are left for the last loop even though their
                // names start the same.
                foreach (XElement ExcelFL05Xml in ((IEnumerable)GesamtDataXml.Elements("ExcelFL05")))
                {
                    // The root's label and type tag are the literal ExcelFL05, and its value is
                    // the Name attribute.
                    TreeNodeExport node = new TreeNodeExport("ExcelFL05", ExcelFL05Xml.Attribute("Name").Value, "ExcelFL05", null, false);
                    foreach (XElement ExcelFL05FileXml in ((IEnumerable)ExcelFL05Xml.Elements("File")))
                    {
                        TreeNodeExport node_ExcelFL05File = new TreeNodeExport("File", ExcelFL05FileXml.Attribute("Val").Value, "File", node, false);
                        node.Children.Add(node_ExcelFL05File);
                    }
                    foreach (XElement ExcelFL05SheetXml in ((IEnumerable)ExcelFL05Xml.Elements("Sheet")))
                    {
                        TreeNodeExport node_ExcelFL05Sheet = new TreeNodeExport("Sheet", ExcelFL05SheetXml.Attribute("Val").Value, "Sheet", node, false);
                        node.Children.Add(node_ExcelFL05Sheet);
                    }
                    foreach (XElement ExcelFL05FilterXml in ((IEnumerable)ExcelFL05Xml.Elements("Filter")))
                    {
                        TreeNodeExport node_ExcelFL05Filter = new TreeNodeExport("Filter", ExcelFL05FilterXml.Attribute("Val").Value, "Filter", node, false);
                        node.Children.Add(node_ExcelFL05Filter);
                    }
                    foreach (XElement ExcelFL05SystemXml in ((IEnumerable)ExcelFL05Xml.Elements("System")))
                    {
                        TreeNodeExport node_ExcelFL05System = new TreeNodeExport("System", "", "System", node, false);
                        node.Children.Add(node_ExcelFL05System);
                        foreach (XElement ExcelFL05SystemCellSystemXml in ((IEnumerable)ExcelFL05SystemXml.Elements("CellSystem")))
                        {
                            TreeNodeExport node_ExcelFL05SystemCellSystem = new TreeNodeExport(ExcelFL05SystemCellSystemXml.Attribute("Name").Value, ExcelFL05SystemCellSystemXml.Attribute("Val").Value, "CellSystem", node_ExcelFL05System, false);
                            node_ExcelFL05System.Children.Add(node_ExcelFL05SystemCellSystem);
                        }
                    }
                    // Rows follow the same CellValue-then-CellSpecial order as the other sections.
                    foreach (XElement ExcelFL05RowXml in ((IEnumerable)ExcelFL05Xml.Elements("Row")))
                    {
                        TreeNodeExport node_ExcelFL05Row = new TreeNodeExport("Row", ExcelFL05RowXml.Attribute("Val").Value, "Row", node, false);
                        node.Children.Add(node_ExcelFL05Row);
                        foreach (XElement ExcelFL05RowCellValueXml in ((IEnumerable)ExcelFL05RowXml.Elements("CellValue")))
                        {
                            // Attribute present and exactly TRUE gives true; every other case
                            // gives false.
                            if (ExcelFL05RowCellValueXml.Attribute("Filter") != null)
                            {
                                TreeNodeExport node_ExcelFL05RowCellValue = new TreeNodeExport(ExcelFL05RowCellValueXml.Attribute("Name").Value, ExcelFL05RowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelFL05Row, ExcelFL05RowCellValueXml.Attribute("Filter").Value == "TRUE" ? true : false);
                                node_ExcelFL05Row.Children.Add(node_ExcelFL05RowCellValue);
                                foreach (XElement ExcelFL05RowCellValueCellFilterXml in ((IEnumerable)ExcelFL05RowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelFL05RowCellValueCellFilter = new TreeNodeExport(ExcelFL05RowCellValueCellFilterXml.Attribute("Name").Value, ExcelFL05RowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelFL05RowCellValue, false);
                                    node_ExcelFL05RowCellValue.Children.Add(node_ExcelFL05RowCellValueCellFilter);
                                }
                            }
                            else
                            {
                                TreeNodeExport node_ExcelFL05RowCellValue = new TreeNodeExport(ExcelFL05RowCellValueXml.Attribute("Name").Value, ExcelFL05RowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelFL05Row, false);
                                node_ExcelFL05Row.Children.Add(node_ExcelFL05RowCellValue);
                                foreach (XElement ExcelFL05RowCellValueCellFilterXml in ((IEnumerable)ExcelFL05RowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelFL05RowCellValueCellFilter = new TreeNodeExport(ExcelFL05RowCellValueCellFilterXml.Attribute("Name").Value, ExcelFL05RowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelFL05RowCellValue, false);
                                    node_ExcelFL05RowCellValue.Children.Add(node_ExcelFL05RowCellValueCellFilter);
                                }
                            }
                        }
                        // CellSpecial nodes with their CellFilter children are appended after the
                        // Row's CellValue nodes.
                        foreach (XElement ExcelFL05RowCellSpecialXml in ((IEnumerable)ExcelFL05RowXml.Elements("CellSpecial")))
                        {
                            TreeNodeExport node_ExcelFL05RowCellSpecial = new TreeNodeExport(ExcelFL05RowCellSpecialXml.Attribute("Name").Value, ExcelFL05RowCellSpecialXml.Attribute("Val").Value, "CellSpecial", node_ExcelFL05Row, false);
                            node_ExcelFL05Row.Children.Add(node_ExcelFL05RowCellSpecial);
                            foreach (XElement ExcelFL05RowCellSpecialCellFilterXml in ((IEnumerable)ExcelFL05RowCellSpecialXml.Elements("CellFilter")))
                            {
                                TreeNodeExport node_ExcelFL05RowCellSpecialCellFilter = new TreeNodeExport(ExcelFL05RowCellSpecialCellFilterXml.Attribute("Name").Value, ExcelFL05RowCellSpecialCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelFL05RowCellSpecial, false);
                                node_ExcelFL05RowCellSpecial.Children.Add(node_ExcelFL05RowCellSpecialCellFilter);
                            }
                        }
                    }
                    // ExcelFL05 roots follow the ExcelMatch roots.
                    TreeExport.Add(node);
                }
                // ExcelFL21 sections use the same reader as ExcelFL05, matched by the exact name
                // ExcelFL21.
                foreach (XElement ExcelFL21Xml in ((IEnumerable)GesamtDataXml.Elements("ExcelFL21")))
                {
                    // The root's label and type tag are the literal ExcelFL21, and its value is
                    // the Name attribute.
                    TreeNodeExport node = new TreeNodeExport("ExcelFL21", ExcelFL21Xml.Attribute("Name").Value, "ExcelFL21", null, false);
                    foreach (XElement ExcelFL21FileXml in ((IEnumerable)ExcelFL21Xml.Elements("File")))
                    {
                        TreeNodeExport node_ExcelFL21File = new TreeNodeExport("File", ExcelFL21FileXml.Attribute("Val").Value, "File", node, false);
                        node.Children.Add(node_ExcelFL21File);
                    }
                    foreach (XElement ExcelFL21SheetXml in ((IEnumerable)ExcelFL21Xml.Elements("Sheet")))
                    {
                        TreeNodeExport node_ExcelFL21Sheet = new TreeNodeExport("Sheet", ExcelFL21SheetXml.Attribute("Val").Value, "Sheet", node, false);
                        node.Children.Add(node_ExcelFL21Sheet);
                    }
                    foreach (XElement ExcelFL21FilterXml in ((IEnumerable)ExcelFL21Xml.Elements("Filter")))
                    {
                        TreeNodeExport node_ExcelFL21Filter = new TreeNodeExport("Filter", ExcelFL21FilterXml.Attribute("Val").Value, "Filter", node, false);
                        node.Children.Add(node_ExcelFL21Filter);
                    }
                    foreach (XElement ExcelFL21SystemXml in ((IEnumerable)ExcelFL21Xml.Elements("System")))
                    {
                        TreeNodeExport node_ExcelFL21System = new TreeNodeExport("System", "", "System", node, false);
                        node.Children.Add(node_ExcelFL21System);
                        foreach (XElement ExcelFL21SystemCellSystemXml in ((IEnumerable)ExcelFL21SystemXml.Elements("CellSystem")))
                        {
                            TreeNodeExport node_ExcelFL21SystemCellSystem = new TreeNodeExport(ExcelFL21SystemCellSystemXml.Attribute("Name").Value, ExcelFL21SystemCellSystemXml.Attribute("Val").Value, "CellSystem", node_ExcelFL21System, false);
                            node_ExcelFL21System.Children.Add(node_ExcelFL21SystemCellSystem);
                        }
                    }
                    // One Row node per Row element, valued with its Val attribute.
                    foreach (XElement ExcelFL21RowXml in ((IEnumerable)ExcelFL21Xml.Elements("Row")))
                    {
                        TreeNodeExport node_ExcelFL21Row = new TreeNodeExport("Row", ExcelFL21RowXml.Attribute("Val").Value, "Row", node, false);
                        node.Children.Add(node_ExcelFL21Row);
                        foreach (XElement ExcelFL21RowCellValueXml in ((IEnumerable)ExcelFL21RowXml.Elements("CellValue")))
                        {
                            // The same flag rule again: the comparison with TRUE is
                            // case-sensitive.
                            if (ExcelFL21RowCellValueXml.Attribute("Filter") != null)
                            {
                                TreeNodeExport node_ExcelFL21RowCellValue = new TreeNodeExport(ExcelFL21RowCellValueXml.Attribute("Name").Value, ExcelFL21RowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelFL21Row, ExcelFL21RowCellValueXml.Attribute("Filter").Value == "TRUE" ? true : false);
                                node_ExcelFL21Row.Children.Add(node_ExcelFL21RowCellValue);
                                foreach (XElement ExcelFL21RowCellValueCellFilterXml in ((IEnumerable)ExcelFL21RowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelFL21RowCellValueCellFilter = new TreeNodeExport(ExcelFL21RowCellValueCellFilterXml.Attribute("Name").Value, ExcelFL21RowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelFL21RowCellValue, false);
                                    node_ExcelFL21RowCellValue.Children.Add(node_ExcelFL21RowCellValueCellFilter);
                                }
                            }
                            else
                            {
                                TreeNodeExport node_ExcelFL21RowCellValue = new TreeNodeExport(ExcelFL21RowCellValueXml.Attribute("Name").Value, ExcelFL21RowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelFL21Row, false);
                                node_ExcelFL21Row.Children.Add(node_ExcelFL21RowCellValue);
                                foreach (XElement ExcelFL21RowCellValueCellFilterXml in ((IEnumerable)ExcelFL21RowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelFL21RowCellValueCellFilter = new TreeNodeExport(ExcelFL21RowCellValueCellFilterXml.Attribute("Name").Value, ExcelFL21RowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelFL21RowCellValue, false);
                                    node_ExcelFL21RowCellValue.Children.Add(node_ExcelFL21RowCellValueCellFilter);
                                }
                            }
                        }
                        // CellSpecial children come after the CellValue children of the same Row.
                        foreach (XElement ExcelFL21RowCellSpecialXml in ((IEnumerable)ExcelFL21RowXml.Elements("CellSpecial")))
                        {
                            TreeNodeExport node_ExcelFL21RowCellSpecial = new TreeNodeExport(ExcelFL21RowCellSpecialXml.Attribute("Name").Value, ExcelFL21RowCellSpecialXml.Attribute("Val").Value, "CellSpecial", node_ExcelFL21Row, false);
                            node_ExcelFL21Row.Children.Add(node_ExcelFL21RowCellSpecial);
                            foreach (XElement ExcelFL21RowCellSpecialCellFilterXml in ((IEnumerable)ExcelFL21RowCellSpecialXml.Elements("CellFilter")))
                            {
                                TreeNodeExport node_ExcelFL21RowCellSpecialCellFilter = new TreeNodeExport(ExcelFL21RowCellSpecialCellFilterXml.Attribute("Name").Value, ExcelFL21RowCellSpecialCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelFL21RowCellSpecial, false);
                                node_ExcelFL21RowCellSpecial.Children.Add(node_ExcelFL21RowCellSpecialCellFilter);
                            }
                        }
                    }
                    // ExcelFL21 roots follow the ExcelFL05 roots.
                    TreeExport.Add(node);
                }
                // Last section loop. The element name matched is ExcelFL05BW with an uppercase W,
                // and the same spelling is stored as label and type tag. An element spelled
                // ExcelFL05Bw would not match, because XName comparison is case-sensitive.
                foreach (XElement ExcelFL05BwXml in ((IEnumerable)GesamtDataXml.Elements("ExcelFL05BW")))
                {
                    // The root's value is the Name attribute, and its parent is null.
                    TreeNodeExport node = new TreeNodeExport("ExcelFL05BW", ExcelFL05BwXml.Attribute("Name").Value, "ExcelFL05BW", null, false);
                    foreach (XElement ExcelFL05BwFileXml in ((IEnumerable)ExcelFL05BwXml.Elements("File")))
                    {
                        TreeNodeExport node_ExcelFL05BwFile = new TreeNodeExport("File", ExcelFL05BwFileXml.Attribute("Val").Value, "File", node, false);
                        node.Children.Add(node_ExcelFL05BwFile);
                    }
                    foreach (XElement ExcelFL05BwSheetXml in ((IEnumerable)ExcelFL05BwXml.Elements("Sheet")))
                    {
                        TreeNodeExport node_ExcelFL05BwSheet = new TreeNodeExport("Sheet", ExcelFL05BwSheetXml.Attribute("Val").Value, "Sheet", node, false);
                        node.Children.Add(node_ExcelFL05BwSheet);
                    }
                    foreach (XElement ExcelFL05BwFilterXml in ((IEnumerable)ExcelFL05BwXml.Elements("Filter")))
                    {
                        TreeNodeExport node_ExcelFL05BwFilter = new TreeNodeExport("Filter", ExcelFL05BwFilterXml.Attribute("Val").Value, "Filter", node, false);
                        node.Children.Add(node_ExcelFL05BwFilter);
                    }
                    foreach (XElement ExcelFL05BwSystemXml in ((IEnumerable)ExcelFL05BwXml.Elements("System")))
                    {
                        TreeNodeExport node_ExcelFL05BwSystem = new TreeNodeExport("System", "", "System", node, false);
                        node.Children.Add(node_ExcelFL05BwSystem);
                        foreach (XElement ExcelFL05BwSystemCellSystemXml in ((IEnumerable)ExcelFL05BwSystemXml.Elements("CellSystem")))
                        {
                            TreeNodeExport node_ExcelFL05BwSystemCellSystem = new TreeNodeExport(ExcelFL05BwSystemCellSystemXml.Attribute("Name").Value, ExcelFL05BwSystemCellSystemXml.Attribute("Val").Value, "CellSystem", node_ExcelFL05BwSystem, false);
                            node_ExcelFL05BwSystem.Children.Add(node_ExcelFL05BwSystemCellSystem);
                        }
                    }
                    // Rows here are read exactly as in ExcelFL05, with CellValue, CellSpecial and
                    // CellFilter levels.
                    foreach (XElement ExcelFL05BwRowXml in ((IEnumerable)ExcelFL05BwXml.Elements("Row")))
                    {
                        TreeNodeExport node_ExcelFL05BwRow = new TreeNodeExport("Row", ExcelFL05BwRowXml.Attribute("Val").Value, "Row", node, false);
                        node.Children.Add(node_ExcelFL05BwRow);
                        foreach (XElement ExcelFL05BwRowCellValueXml in ((IEnumerable)ExcelFL05BwRowXml.Elements("CellValue")))
                        {
                            // The flag is true only when the Filter attribute reads exactly TRUE.
                            if (ExcelFL05BwRowCellValueXml.Attribute("Filter") != null)
                            {
                                TreeNodeExport node_ExcelFL05BwRowCellValue = new TreeNodeExport(ExcelFL05BwRowCellValueXml.Attribute("Name").Value, ExcelFL05BwRowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelFL05BwRow, ExcelFL05BwRowCellValueXml.Attribute("Filter").Value == "TRUE" ? true : false);
                                node_ExcelFL05BwRow.Children.Add(node_ExcelFL05BwRowCellValue);
                                foreach (XElement ExcelFL05BwRowCellValueCellFilterXml in ((IEnumerable)ExcelFL05BwRowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelFL05BwRowCellValueCellFilter = new TreeNodeExport(ExcelFL05BwRowCellValueCellFilterXml.Attribute("Name").Value, ExcelFL05BwRowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelFL05BwRowCellValue, false);
                                    node_ExcelFL05BwRowCellValue.Children.Add(node_ExcelFL05BwRowCellValueCellFilter);
                                }
                            }
                            else
                            {
                                TreeNodeExport node_ExcelFL05BwRowCellValue = new TreeNodeExport(ExcelFL05BwRowCellValueXml.Attribute("Name").Value, ExcelFL05BwRowCellValueXml.Attribute("Val").Value, "CellValue", node_ExcelFL05BwRow, false);
                                node_ExcelFL05BwRow.Children.Add(node_ExcelFL05BwRowCellValue);
                                foreach (XElement ExcelFL05BwRowCellValueCellFilterXml in ((IEnumerable)ExcelFL05BwRowCellValueXml.Elements("CellFilter")))
                                {
                                    TreeNodeExport node_ExcelFL05BwRowCellValueCellFilter = new TreeNodeExport(ExcelFL05BwRowCellValueCellFilterXml.Attribute("Name").Value, ExcelFL05BwRowCellValueCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelFL05BwRowCellValue, false);
                                    node_ExcelFL05BwRowCellValue.Children.Add(node_ExcelFL05BwRowCellValueCellFilter);
                                }
                            }
                        }
                        // CellSpecial nodes and their CellFilter children close each Row.
                        foreach (XElement ExcelFL05BwRowCellSpecialXml in ((IEnumerable)ExcelFL05BwRowXml.Elements("CellSpecial")))
                        {
                            TreeNodeExport node_ExcelFL05BwRowCellSpecial = new TreeNodeExport(ExcelFL05BwRowCellSpecialXml.Attribute("Name").Value, ExcelFL05BwRowCellSpecialXml.Attribute("Val").Value, "CellSpecial", node_ExcelFL05BwRow, false);
                            node_ExcelFL05BwRow.Children.Add(node_ExcelFL05BwRowCellSpecial);
                            foreach (XElement ExcelFL05BwRowCellSpecialCellFilterXml in ((IEnumerable)ExcelFL05BwRowCellSpecialXml.Elements("CellFilter")))
                            {
                                TreeNodeExport node_ExcelFL05BwRowCellSpecialCellFilter = new TreeNodeExport(ExcelFL05BwRowCellSpecialCellFilterXml.Attribute("Name").Value, ExcelFL05BwRowCellSpecialCellFilterXml.Attribute("Val").Value, "CellFilter", node_ExcelFL05BwRowCellSpecial, false);
                                node_ExcelFL05BwRowCellSpecial.Children.Add(node_ExcelFL05BwRowCellSpecialCellFilter);
                            }
                        }
                    }
                    // ExcelFL05BW roots come last in TreeExport. After this loop the try ends
                    // normally and the cursor is released below the catch.
                    TreeExport.Add(node);
                }
            }
            catch (Exception ex)
            {
                // The cursor is reset before the message box is shown, so the pointer is back to
                // normal while the error text is on screen.
                Mouse.OverrideCursor = null;
                // The first argument is the result of passing the key LANG.IC.Error to
                // if_languageConverter.ConvertInCode. The body is ex.ToString(), which includes
                // the exception type, message and stack trace.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
                // loadFailed becomes true when at least one of the two config paths exists, and
                // false when neither does, whatever exception was caught. Example: server file
                // missing and local file present but with a Row lacking Val gives true; both files
                // missing makes XElement.Load fail on the local path and gives false. It is
                // assigned only here, so a successful load leaves its earlier value untouched.
                loadFailed = File.Exists(BELDANOR.G_Settings.G.Pfad_ResourcenXServer + @"\System\Export.config") || File.Exists(BELDANOR.G_Settings.G.Pfad_ResourcenXLocal + @"\System\Export.config");
            }
            // This line runs after both a normal finish and a caught exception, since the catch
            // does not rethrow. On the failure path it repeats the reset already made in the
            // catch.
            Mouse.OverrideCursor = null;
        }
    }
}
