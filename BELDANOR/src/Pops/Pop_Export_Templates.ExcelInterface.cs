/*
 * Builds a default template tree for an Excel interface export on a button click and appends it to
 * the window's TreeExport collection. The handler creates a root node with four children in a
 * fixed order (file, sheet, system and row). It then hangs cell entries under the system and row
 * children by their list positions, passing each new node a reference to its parent. Two texts
 * come from if_languageConverter, and every other value is a fixed string. Each click adds another
 * complete tree.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaktionslogik für Pop_Export_Templates.xaml
    /// </summary>
    public partial class Pop_Export_Templates : MetroWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Runs on every click without checking TreeExport for an existing entry, so two clicks
        /// give two identical root trees in the collection.
        /// </summary>
        private void Btn_ExcelInterface_Click(object sender, RoutedEventArgs e) {
            // The root gets null as its parent, making it the top of this tree. Its display text
            // is looked up through the language converter from a resource key rather than written
            // out. The first and third arguments both carry the node kind.
            TreeNodeExport root = new TreeNodeExport("ExcelInterface", if_languageConverter.ConvertInCode("LANG.IC.InterfaceList"), "ExcelInterface", null, false);
            // The order of these four Add calls fixes the indices used below: File is 0, Sheet is
            // 1, System is 2 and Row is 3. Inserting or moving a child here shifts those indices,
            // and the cell entries would then be hung under the wrong node. "XY.xlsx" is only the
            // preset file name value.
            root.Children.Add(new TreeNodeExport("File", "XY.xlsx", "File", root, false));
            root.Children.Add(new TreeNodeExport("Sheet", if_languageConverter.ConvertInCode("LANG.IC.Sheet1"), "Sheet", root, false));
            // System starts with an empty value, and its content is the cell children added below.
            root.Children.Add(new TreeNodeExport("System", "", "System", root, false));
            // The row value is stored as the string "3", not as a number, like every other value
            // in this tree.
            root.Children.Add(new TreeNodeExport("Row", "3", "Row", root, false));
            // Index 2 is the System node. Its 27 children are all tagged "CellSystem" and all pass
            // false as the last argument. Only KEY_ASP_NAME gets a preset value, "A1", and the
            // rest start empty. Each passes root.Children[2] as its parent, so the back-reference
            // matches the list it is added to.
            root.Children[2].Children.Add(new TreeNodeExport("KEY_ASP_NAME", "A1", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("KEY_ASP_DESCRIPTION", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("KEY_PROPERTY", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("KEY_BUILDING", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("KEY_ASP", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("KEY_CPU", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("KEY_INSTALLATION", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("KEY_ASPISP_GENERATED", "", "CellSystem", root.Children[2], false));
            // R1 to R19 are a run of 19 entries that differ only in name. Extending the run means
            // one more Add with the next number.
            root.Children[2].Children.Add(new TreeNodeExport("R1", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("R2", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("R3", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("R4", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("R5", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("R6", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("R7", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("R8", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("R9", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("R10", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("R11", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("R12", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("R13", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("R14", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("R15", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("R16", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("R17", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("R18", "", "CellSystem", root.Children[2], false));
            root.Children[2].Children.Add(new TreeNodeExport("R19", "", "CellSystem", root.Children[2], false));
            // Index 3 is the Row node, which receives 51 "CellValue" entries. Unlike the System
            // entries, 29 of these pass true as the last argument, in blocks covering the system
            // fields, the component fields and most interface fields. The other 22 pass false.
            root.Children[3].Children.Add(new TreeNodeExport("KEY_ASP_NAME", "", "CellValue", root.Children[3], false));
            root.Children[3].Children.Add(new TreeNodeExport("KEY_ASP_DESCRIPTION", "", "CellValue", root.Children[3], false));
            root.Children[3].Children.Add(new TreeNodeExport("KEY_PROPERTY", "", "CellValue", root.Children[3], false));
            root.Children[3].Children.Add(new TreeNodeExport("KEY_BUILDING", "", "CellValue", root.Children[3], false));
            root.Children[3].Children.Add(new TreeNodeExport("KEY_ASP", "", "CellValue", root.Children[3], false));
            root.Children[3].Children.Add(new TreeNodeExport("KEY_CPU", "", "CellValue", root.Children[3], false));
            root.Children[3].Children.Add(new TreeNodeExport("KEY_INSTALLATION", "", "CellValue", root.Children[3], false));
            root.Children[3].Children.Add(new TreeNodeExport("KEY_ASPISP_GENERATED", "", "CellValue", root.Children[3], false));
            // KEY_SYSTEM_NAME is the only Row entry with a preset value, the column letter "B". It
            // also opens the first block of entries that pass true.
            root.Children[3].Children.Add(new TreeNodeExport("KEY_SYSTEM_NAME", "B", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("KEY_SYSTEM_DESCRIPTION", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("KEY_ASSEMBLY", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("KEY_SYSTEM", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("KEY_TYP", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("KEY_SYSTEM_GENERATED", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("KEY_PAGE_NAME", "", "CellValue", root.Children[3], false));
            root.Children[3].Children.Add(new TreeNodeExport("KEY_PAGE_DESCRIPTION", "", "CellValue", root.Children[3], false));
            // COMPONENT_KEYCOUNTER passes false while the component fields after it pass true, so
            // the counter is set up differently from the fields that follow it. The same pattern
            // repeats for INTERFACE_KEYCOUNTER.
            root.Children[3].Children.Add(new TreeNodeExport("COMPONENT_KEYCOUNTER", "", "CellValue", root.Children[3], false));
            root.Children[3].Children.Add(new TreeNodeExport("COMPONENT_KEY", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("COMPONENT_FUNCTION", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("COMPONENT_INSTALLATION", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("COMPONENT_FUNCTIONPLACE", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("COMPONENT_TECHNICAL", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("COMPONENT_ENGRAVED", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("COMPONENT_SYMBOL", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("COMPONENT_LEVEL", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("COMPONENT_ROOM", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("COMPONENT_SEGMENT", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("COMPONENT_MARK", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("KEY_COMPONENT", "", "CellValue", root.Children[3], false));
            root.Children[3].Children.Add(new TreeNodeExport("KEY_COMPONENT_LABEL", "", "CellValue", root.Children[3], false));
            // The "++" is part of the name string as written and is passed on unchanged.
            root.Children[3].Children.Add(new TreeNodeExport("KEY_COMPONENT_++", "", "CellValue", root.Children[3], false));
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_KEYCOUNTER", "", "CellValue", root.Children[3], false));
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_KEY", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_TYPE", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_ALIAS", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_GROUP", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_PROTOCOL", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_ADDRESS", "", "CellValue", root.Children[3], true));
            // Hardware address, gateway, both name-server entries and subnet mask interrupt the
            // run of true values and pass false. INTERFACE_LOGIN further down does the same.
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_HARDWAREADDRESS", "", "CellValue", root.Children[3], false));
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_GATEWAY", "", "CellValue", root.Children[3], false));
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_DOMAINNAMESYSTEM_1", "", "CellValue", root.Children[3], false));
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_DOMAINNAMESYSTEM_2", "", "CellValue", root.Children[3], false));
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_SUBNETMASK", "", "CellValue", root.Children[3], false));
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_PORTS", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_TAG", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_OPTIONS", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_LOGIN", "", "CellValue", root.Children[3], false));
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_MARK", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_NOTE", "", "CellValue", root.Children[3], true));
            root.Children[3].Children.Add(new TreeNodeExport("INTERFACE_COMMENT", "", "CellValue", root.Children[3], true));
            // KEY_INTERFACE closes the list with false. Because entries are added in sequence,
            // this order is the order of the Row node's children.
            root.Children[3].Children.Add(new TreeNodeExport("KEY_INTERFACE", "", "CellValue", root.Children[3], false));
            // The root is added only after all its children are attached, so TreeExport never
            // holds a partly built tree from this handler.
            TreeExport.Add(root);
        }
    }
}
