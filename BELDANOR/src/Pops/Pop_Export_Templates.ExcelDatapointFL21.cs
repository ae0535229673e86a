/*
 * Builds an in-memory tree of TreeNodeExport nodes on a button click and appends its root to the
 * window's TreeExport collection. The root holds a file node, a sheet node, a "System" branch of
 * "CellSystem" nodes and a "Row" branch of "CellValue" nodes. Each child is given its parent in
 * the constructor and is then added to that parent's Children list by hand. The method writes only
 * to TreeExport, so each click produces a new, independent tree. Most cell values are empty
 * strings; the ones that are set are column letters, a cell reference or the row text "6".
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using MahApps.Metro.IconPacks;
using BELDANOR.Classes;
using BELDANOR.Converters;
using static System.Net.Mime.MediaTypeNames;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaction logic for Pop_Export_Templates.xaml
    /// </summary>
    public partial class Pop_Export_Templates : MetroWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// The handler only composes data: it reads nothing from the window's controls and opens or
        /// writes no file. The whole tree is assembled before its root is passed to TreeExport as
        /// the last step, so anything reading that collection sees only the finished structure.
        /// Nothing here checks whether an equivalent tree was already added, so two clicks append
        /// two separate roots with identical content.
        /// </summary>
        private void Btn_ExcelDatapointFL21_Click(object sender, RoutedEventArgs e)
        {
            // Create Account
            TreeNodeExport Account = new TreeNodeExport("ExcelFL21", if_languageConverter.ConvertInCode("LANG.IC.FunctionList2021"), "ExcelFL21", null, false);

            // create list with children as TreeviewItem
            TreeNodeExport File2 = new TreeNodeExport("File", "XY.xlsx", "File", Account, false);
            // The fourth constructor argument and the Children.Add target must name the same node.
            // The constructor receives the parent reference but the list is filled separately, so
            // changing only one of the two leaves a node whose parent link and tree position
            // disagree. "XY.xlsx" is the literal value this file node carries.
            Account.Children.Add(File2);

            // Like the root's title, the sheet's value is looked up through if_languageConverter
            // with a resource key. It therefore follows whatever text that converter returns for
            // the key rather than a fixed string.
            TreeNodeExport Sheet = new TreeNodeExport("Sheet", if_languageConverter.ConvertInCode("LANG.IC.Sheet1"), "Sheet", Account, false);
            Account.Children.Add(Sheet);

            // System
            TreeNodeExport System2 = new TreeNodeExport("System", "", "System", Account, false);
            // The "System" node has an empty value and serves as a container. All of its children
            // use the node type "CellSystem", which keeps them apart from the same key names
            // reused as "CellValue" nodes under the row branch.
            Account.Children.Add(System2);

            // Row
            TreeNodeExport ag1 = new TreeNodeExport("Row", "6", "Row", Account, false);
            // ag1 is the parent of every "CellValue" node below, and its value "6" is passed as
            // text like every other value. The root's children are added in the order file, sheet,
            // system, row, and that insertion order is their order in Children.
            Account.Children.Add(ag1);

            // This is the only CellSystem node with a non-empty value, the cell reference "A1".
            // All the others, including R1 through R19, are created with an empty string, and
            // every CellSystem node passes false as the last argument.
            TreeNodeExport HeaderSystemKEY_ASP_NAME = new TreeNodeExport("KEY_ASP_NAME", "A1", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemKEY_ASP_NAME);

            // The KEY_ nodes from here to KEY_ASPISP_GENERATED are in the same order as the
            // matching CellValue nodes created later under ag1. That makes the two branches easy
            // to compare side by side, but nothing in this method enforces the match.
            TreeNodeExport HeaderSystemKEY_ASP_DESCRIPTION = new TreeNodeExport("KEY_ASP_DESCRIPTION", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemKEY_ASP_DESCRIPTION);

            TreeNodeExport HeaderSystemKEY_PROPERTY = new TreeNodeExport("KEY_PROPERTY", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemKEY_PROPERTY);

            TreeNodeExport HeaderSystemKEY_BUILDING = new TreeNodeExport("KEY_BUILDING", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemKEY_BUILDING);

            TreeNodeExport HeaderSystemKEY_ASP = new TreeNodeExport("KEY_ASP", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemKEY_ASP);

            TreeNodeExport HeaderSystemKEY_CPU = new TreeNodeExport("KEY_CPU", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemKEY_CPU);

            TreeNodeExport HeaderSystemKEY_INSTALLATION = new TreeNodeExport("KEY_INSTALLATION", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemKEY_INSTALLATION);

            TreeNodeExport HeaderSystemKEY_ASPISP_GENERATED = new TreeNodeExport("KEY_ASPISP_GENERATED", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemKEY_ASPISP_GENERATED);

            // R1 to R19 differ only in their name strings and are added in ascending order, so
            // each one's position in Children matches its number.
            TreeNodeExport HeaderSystemR1 = new TreeNodeExport("R1", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemR1);
            TreeNodeExport HeaderSystemR2 = new TreeNodeExport("R2", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemR2);
            TreeNodeExport HeaderSystemR3 = new TreeNodeExport("R3", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemR3);
            TreeNodeExport HeaderSystemR4 = new TreeNodeExport("R4", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemR4);
            TreeNodeExport HeaderSystemR5 = new TreeNodeExport("R5", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemR5);
            TreeNodeExport HeaderSystemR6 = new TreeNodeExport("R6", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemR6);
            TreeNodeExport HeaderSystemR7 = new TreeNodeExport("R7", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemR7);
            TreeNodeExport HeaderSystemR8 = new TreeNodeExport("R8", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemR8);
            TreeNodeExport HeaderSystemR9 = new TreeNodeExport("R9", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemR9);
            TreeNodeExport HeaderSystemR10 = new TreeNodeExport("R10", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemR10);
            TreeNodeExport HeaderSystemR11 = new TreeNodeExport("R11", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemR11);
            TreeNodeExport HeaderSystemR12 = new TreeNodeExport("R12", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemR12);
            TreeNodeExport HeaderSystemR13 = new TreeNodeExport("R13", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemR13);
            TreeNodeExport HeaderSystemR14 = new TreeNodeExport("R14", "", "CellSystem", System2, false);
            System2.Children.Add(HeaderSystemR14);
            // The local names from here to R19 (ASP, CPU, Doc, end, forU) do not match the nodes
            // they hold. The node carries the name string R15 to R19, and each variable is used
            // only for the Children.Add call that follows it.
            TreeNodeExport ASP = new TreeNodeExport("R15", "", "CellSystem", System2, false);
            System2.Children.Add(ASP);
            TreeNodeExport CPU = new TreeNodeExport("R16", "", "CellSystem", System2, false);
            System2.Children.Add(CPU);
            TreeNodeExport Doc = new TreeNodeExport("R17", "", "CellSystem", System2, false);
            System2.Children.Add(Doc);
            TreeNodeExport end = new TreeNodeExport("R18", "", "CellSystem", System2, false);
            System2.Children.Add(end);
            TreeNodeExport forU = new TreeNodeExport("R19", "", "CellSystem", System2, false);
            System2.Children.Add(forU);


            // The row branch starts with the same eight KEY_ names used under System, but as
            // "CellValue" nodes with parent ag1. They are separate objects from the System ones,
            // so editing a node in one branch leaves its namesake in the other unchanged.
            TreeNodeExport ValueKEY_ASP_NAME = new TreeNodeExport("KEY_ASP_NAME", "", "CellValue", ag1, false);
            ag1.Children.Add(ValueKEY_ASP_NAME);

            TreeNodeExport ValueKEY_ASP_DESCRIPTION = new TreeNodeExport("KEY_ASP_DESCRIPTION", "", "CellValue", ag1, false);
            ag1.Children.Add(ValueKEY_ASP_DESCRIPTION);

            TreeNodeExport ValueKEY_PROPERTY = new TreeNodeExport("KEY_PROPERTY", "", "CellValue", ag1, false);
            ag1.Children.Add(ValueKEY_PROPERTY);

            TreeNodeExport ValueKEY_BUILDING = new TreeNodeExport("KEY_BUILDING", "", "CellValue", ag1, false);
            ag1.Children.Add(ValueKEY_BUILDING);

            TreeNodeExport ValueKEY_ASP = new TreeNodeExport("KEY_ASP", "", "CellValue", ag1, false);
            ag1.Children.Add(ValueKEY_ASP);

            TreeNodeExport ValueKEY_CPU = new TreeNodeExport("KEY_CPU", "", "CellValue", ag1, false);
            ag1.Children.Add(ValueKEY_CPU);

            TreeNodeExport ValueKEY_INSTALLATION = new TreeNodeExport("KEY_INSTALLATION", "", "CellValue", ag1, false);
            ag1.Children.Add(ValueKEY_INSTALLATION);

            TreeNodeExport ValueKEY_ASPISP_GENERATED = new TreeNodeExport("KEY_ASPISP_GENERATED", "", "CellValue", ag1, false);
            ag1.Children.Add(ValueKEY_ASPISP_GENERATED);

            // The last constructor argument switches to true for this KEY_SYSTEM_ group and again
            // for the COMPONENT_ and DATAPOINT_ field groups further down. The KEY_ pairs,
            // counters, labels and VDI nodes keep false. KEY_SYSTEM_NAME is the only node in this
            // group with a value, the column letter "B".
            TreeNodeExport ValueKEY_SYSTEM_NAME = new TreeNodeExport("KEY_SYSTEM_NAME", "B", "CellValue", ag1, true);
            ag1.Children.Add(ValueKEY_SYSTEM_NAME);

            TreeNodeExport ValueKEY_SYSTEM_DESCRIPTION = new TreeNodeExport("KEY_SYSTEM_DESCRIPTION", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueKEY_SYSTEM_DESCRIPTION);

            TreeNodeExport ValueKEY_ASSEMBLY = new TreeNodeExport("KEY_ASSEMBLY", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueKEY_ASSEMBLY);

            TreeNodeExport ValueKEY_SYSTEM = new TreeNodeExport("KEY_SYSTEM", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueKEY_SYSTEM);

            TreeNodeExport ValueKEY_TYP = new TreeNodeExport("KEY_TYP", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueKEY_TYP);

            TreeNodeExport ValueKEY_SYSTEM_GENERATED = new TreeNodeExport("KEY_SYSTEM_GENERATED", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueKEY_SYSTEM_GENERATED);

            // The flag returns to false for the page key pair and the counter that follows.
            // Because it changes several times along the list, a new node should take the flag of
            // the group it joins, not that of whichever line happens to be next to it.
            TreeNodeExport ValueKEY_PAGE_NAME = new TreeNodeExport("KEY_PAGE_NAME", "", "CellValue", ag1, false);
            ag1.Children.Add(ValueKEY_PAGE_NAME);

            TreeNodeExport ValueKEY_PAGE_DESCRIPTION = new TreeNodeExport("KEY_PAGE_DESCRIPTION", "", "CellValue", ag1, false);
            ag1.Children.Add(ValueKEY_PAGE_DESCRIPTION);

            // A counter node opens the COMPONENT_ section with false. The eleven COMPONENT_ fields
            // after it, from COMPONENT_KEY to COMPONENT_MARK, all pass true, and the DATAPOINT_
            // section below repeats this shape.
            TreeNodeExport ValueCOMPONENT_KEYCOUNTER = new TreeNodeExport("COMPONENT_KEYCOUNTER", "", "CellValue", ag1, false);
            ag1.Children.Add(ValueCOMPONENT_KEYCOUNTER);

            TreeNodeExport ValueCOMPONENT_KEY = new TreeNodeExport("COMPONENT_KEY", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueCOMPONENT_KEY);

            TreeNodeExport ValueCOMPONENT_FUNCTION = new TreeNodeExport("COMPONENT_FUNCTION", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueCOMPONENT_FUNCTION);

            TreeNodeExport ValueCOMPONENT_INSTALLATION = new TreeNodeExport("COMPONENT_INSTALLATION", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueCOMPONENT_INSTALLATION);

            TreeNodeExport ValueCOMPONENT_FUNCTIONPLACE = new TreeNodeExport("COMPONENT_FUNCTIONPLACE", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueCOMPONENT_FUNCTIONPLACE);

            TreeNodeExport ValueCOMPONENT_TECHNICAL = new TreeNodeExport("COMPONENT_TECHNICAL", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueCOMPONENT_TECHNICAL);

            TreeNodeExport ValueCOMPONENT_ENGRAVED = new TreeNodeExport("COMPONENT_ENGRAVED", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueCOMPONENT_ENGRAVED);

            TreeNodeExport ValueCOMPONENT_SYMBOL = new TreeNodeExport("COMPONENT_SYMBOL", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueCOMPONENT_SYMBOL);

            TreeNodeExport ValueCOMPONENT_LEVEL = new TreeNodeExport("COMPONENT_LEVEL", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueCOMPONENT_LEVEL);

            TreeNodeExport ValueCOMPONENT_ROOM = new TreeNodeExport("COMPONENT_ROOM", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueCOMPONENT_ROOM);

            TreeNodeExport ValueCOMPONENT_SEGMENT = new TreeNodeExport("COMPONENT_SEGMENT", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueCOMPONENT_SEGMENT);

            TreeNodeExport ValueCOMPONENT_MARK = new TreeNodeExport("COMPONENT_MARK", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueCOMPONENT_MARK);

            // After the component fields come three nodes with false and empty values. The third
            // name is the literal string "KEY_COMPONENT_++"; the plus signs appear only in the
            // string, not in the variable name.
            TreeNodeExport ValueKEY_COMPONENT = new TreeNodeExport("KEY_COMPONENT", "", "CellValue", ag1, false);
            ag1.Children.Add(ValueKEY_COMPONENT);

            TreeNodeExport ValueKEY_COMPONENT_LABEL = new TreeNodeExport("KEY_COMPONENT_LABEL", "", "CellValue", ag1, false);
            ag1.Children.Add(ValueKEY_COMPONENT_LABEL);

            TreeNodeExport ValueKEY_COMPONENT_ = new TreeNodeExport("KEY_COMPONENT_++", "", "CellValue", ag1, false);
            ag1.Children.Add(ValueKEY_COMPONENT_);

            // The DATAPOINT_ block follows the COMPONENT_ pattern. A counter with false comes
            // first, then fourteen fields from DATAPOINT_KEY to DATAPOINT_MARK with true, then
            // KEY_DATAPOINT, its label and "KEY_DATAPOINT_++" with false.
            TreeNodeExport ValueDATAPOINT_KEYCOUNTER = new TreeNodeExport("DATAPOINT_KEYCOUNTER", "", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_KEYCOUNTER);

            TreeNodeExport ValueDATAPOINT_KEY = new TreeNodeExport("DATAPOINT_KEY", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueDATAPOINT_KEY);

            TreeNodeExport ValueDATAPOINT_TYPE = new TreeNodeExport("DATAPOINT_TYPE", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueDATAPOINT_TYPE);

            TreeNodeExport ValueDATAPOINT_COMMUNICATION = new TreeNodeExport("DATAPOINT_COMMUNICATION", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueDATAPOINT_COMMUNICATION);

            TreeNodeExport ValueDATAPOINT_FUNCTION = new TreeNodeExport("DATAPOINT_FUNCTION", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueDATAPOINT_FUNCTION);

            TreeNodeExport ValueDATAPOINT_FUNCTIONSHORT = new TreeNodeExport("DATAPOINT_FUNCTIONSHORT", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueDATAPOINT_FUNCTIONSHORT);

            TreeNodeExport ValueDATAPOINT_FUNCTIONLONG = new TreeNodeExport("DATAPOINT_FUNCTIONLONG", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueDATAPOINT_FUNCTIONLONG);

            TreeNodeExport ValueDATAPOINT_LVB = new TreeNodeExport("DATAPOINT_LVB", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueDATAPOINT_LVB);

            TreeNodeExport ValueDATAPOINT_SIGNAL = new TreeNodeExport("DATAPOINT_SIGNAL", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueDATAPOINT_SIGNAL);

            TreeNodeExport ValueDATAPOINT_FUNCTION_SOURCE = new TreeNodeExport("DATAPOINT_FUNCTION_SOURCE", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueDATAPOINT_FUNCTION_SOURCE);

            TreeNodeExport ValueDATAPOINT_FUNCTION_NAME = new TreeNodeExport("DATAPOINT_FUNCTION_NAME", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueDATAPOINT_FUNCTION_NAME);

            TreeNodeExport ValueDATAPOINT_FUNCTION_NOTE = new TreeNodeExport("DATAPOINT_FUNCTION_NOTE", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueDATAPOINT_FUNCTION_NOTE);

            TreeNodeExport ValueDATAPOINT_NOTE = new TreeNodeExport("DATAPOINT_NOTE", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueDATAPOINT_NOTE);

            TreeNodeExport ValueDATAPOINT_COMMENT = new TreeNodeExport("DATAPOINT_COMMENT", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueDATAPOINT_COMMENT);

            TreeNodeExport ValueDATAPOINT_MARK = new TreeNodeExport("DATAPOINT_MARK", "", "CellValue", ag1, true);
            ag1.Children.Add(ValueDATAPOINT_MARK);

            // Apart from KEY_SYSTEM_NAME, all CellValue nodes up to here have empty values. The
            // nodes from "KEY_DATAPOINT_++" onward are the ones that carry column letters.
            TreeNodeExport ValueKEY_DATAPOINT = new TreeNodeExport("KEY_DATAPOINT", "", "CellValue", ag1, false);
            ag1.Children.Add(ValueKEY_DATAPOINT);

            TreeNodeExport ValueKEY_DATAPOINT_LABEL = new TreeNodeExport("KEY_DATAPOINT_LABEL", "", "CellValue", ag1, false);
            ag1.Children.Add(ValueKEY_DATAPOINT_LABEL);

            // "KEY_DATAPOINT_++" gets column "C". With "B" on KEY_SYSTEM_NAME and "A" on the
            // warning node below, the first three letters are taken, so the VDI entries start at
            // D: A, B, C, then D for DATAPOINT_VDI_0_0_1.
            TreeNodeExport ValueKEY_DATAPOINT_ = new TreeNodeExport("KEY_DATAPOINT_++", "C", "CellValue", ag1, false);
            ag1.Children.Add(ValueKEY_DATAPOINT_);

            // The warning node is at "A" and the note node below is at "BH", the letter right
            // after "BG" on the last VDI entry. Checked one by one, each letter from A to BH is
            // used by exactly one CellValue node in this tree.
            TreeNodeExport ValueDATAPOINT_VDI_WARNING = new TreeNodeExport("DATAPOINT_VDI_WARNING", "A", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_WARNING);

            TreeNodeExport ValueDATAPOINT_VDI_NOTE = new TreeNodeExport("DATAPOINT_VDI_NOTE", "BH", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_NOTE);

            TreeNodeExport ValueDATAPOINT_VDI_0_0_1 = new TreeNodeExport("DATAPOINT_VDI_0_0_1", "D", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_0_0_1);

            TreeNodeExport ValueDATAPOINT_VDI_1_1_1 = new TreeNodeExport("DATAPOINT_VDI_1_1_1", "E", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_1_1_1);

            TreeNodeExport ValueDATAPOINT_VDI_1_1_2 = new TreeNodeExport("DATAPOINT_VDI_1_1_2", "F", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_1_1_2);

            TreeNodeExport ValueDATAPOINT_VDI_1_1_3 = new TreeNodeExport("DATAPOINT_VDI_1_1_3", "G", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_1_1_3);

            TreeNodeExport ValueDATAPOINT_VDI_1_1_4 = new TreeNodeExport("DATAPOINT_VDI_1_1_4", "H", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_1_1_4);

            TreeNodeExport ValueDATAPOINT_VDI_1_2_1 = new TreeNodeExport("DATAPOINT_VDI_1_2_1", "I", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_1_2_1);

            TreeNodeExport ValueDATAPOINT_VDI_1_2_2 = new TreeNodeExport("DATAPOINT_VDI_1_2_2", "J", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_1_2_2);

            TreeNodeExport ValueDATAPOINT_VDI_1_3_1 = new TreeNodeExport("DATAPOINT_VDI_1_3_1", "K", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_1_3_1);

            TreeNodeExport ValueDATAPOINT_VDI_1_3_2 = new TreeNodeExport("DATAPOINT_VDI_1_3_2", "L", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_1_3_2);

            TreeNodeExport ValueDATAPOINT_VDI_1_3_3 = new TreeNodeExport("DATAPOINT_VDI_1_3_3", "M", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_1_3_3);

            TreeNodeExport ValueDATAPOINT_VDI_1_3_4 = new TreeNodeExport("DATAPOINT_VDI_1_3_4", "N", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_1_3_4);

            TreeNodeExport ValueDATAPOINT_VDI_1_3_5 = new TreeNodeExport("DATAPOINT_VDI_1_3_5", "O", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_1_3_5);

            TreeNodeExport ValueDATAPOINT_VDI_2_1_1 = new TreeNodeExport("DATAPOINT_VDI_2_1_1", "P", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_1_1);

            TreeNodeExport ValueDATAPOINT_VDI_2_1_2 = new TreeNodeExport("DATAPOINT_VDI_2_1_2", "Q", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_1_2);

            // The variables for 2_2_1 and 2_2_2 end with an underscore, but the name strings do
            // not. The node names "DATAPOINT_VDI_2_2_1" and "DATAPOINT_VDI_2_2_2" match the
            // pattern of their neighbours.
            TreeNodeExport ValueDATAPOINT_VDI_2_2_1_ = new TreeNodeExport("DATAPOINT_VDI_2_2_1", "R", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_2_1_);

            TreeNodeExport ValueDATAPOINT_VDI_2_2_2_ = new TreeNodeExport("DATAPOINT_VDI_2_2_2", "S", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_2_2_);

            TreeNodeExport ValueDATAPOINT_VDI_2_2_3 = new TreeNodeExport("DATAPOINT_VDI_2_2_3", "T", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_2_3);

            TreeNodeExport ValueDATAPOINT_VDI_2_2_4 = new TreeNodeExport("DATAPOINT_VDI_2_2_4", "U", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_2_4);

            TreeNodeExport ValueDATAPOINT_VDI_2_2_5 = new TreeNodeExport("DATAPOINT_VDI_2_2_5", "V", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_2_5);

            TreeNodeExport ValueDATAPOINT_VDI_2_2_6 = new TreeNodeExport("DATAPOINT_VDI_2_2_6", "W", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_2_6);

            TreeNodeExport ValueDATAPOINT_VDI_2_2_7 = new TreeNodeExport("DATAPOINT_VDI_2_2_7", "X", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_2_7);

            TreeNodeExport ValueDATAPOINT_VDI_2_2_8 = new TreeNodeExport("DATAPOINT_VDI_2_2_8", "Y", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_2_8);

            TreeNodeExport ValueDATAPOINT_VDI_2_2_9 = new TreeNodeExport("DATAPOINT_VDI_2_2_9", "Z", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_2_9);

            // Letters roll over after Z as spreadsheet columns do: 2_2_9 is "Z", 2_2_10 is "AA"
            // and 2_2_11 is "AB". The twelve 2_2_x entries therefore span R to AC.
            TreeNodeExport ValueDATAPOINT_VDI_2_2_10 = new TreeNodeExport("DATAPOINT_VDI_2_2_10", "AA", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_2_10);

            TreeNodeExport ValueDATAPOINT_VDI_2_2_11 = new TreeNodeExport("DATAPOINT_VDI_2_2_11", "AB", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_2_11);

            TreeNodeExport ValueDATAPOINT_VDI_2_2_12 = new TreeNodeExport("DATAPOINT_VDI_2_2_12", "AC", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_2_12);

            // The nine 2_3_x entries continue directly from AC, running AD to AL with no skipped
            // letter.
            TreeNodeExport ValueDATAPOINT_VDI_2_3_1 = new TreeNodeExport("DATAPOINT_VDI_2_3_1", "AD", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_3_1);

            TreeNodeExport ValueDATAPOINT_VDI_2_3_2 = new TreeNodeExport("DATAPOINT_VDI_2_3_2", "AE", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_3_2);

            TreeNodeExport ValueDATAPOINT_VDI_2_3_3 = new TreeNodeExport("DATAPOINT_VDI_2_3_3", "AF", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_3_3);

            TreeNodeExport ValueDATAPOINT_VDI_2_3_4 = new TreeNodeExport("DATAPOINT_VDI_2_3_4", "AG", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_3_4);

            TreeNodeExport ValueDATAPOINT_VDI_2_3_5 = new TreeNodeExport("DATAPOINT_VDI_2_3_5", "AH", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_3_5);

            TreeNodeExport ValueDATAPOINT_VDI_2_3_6 = new TreeNodeExport("DATAPOINT_VDI_2_3_6", "AI", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_3_6);

            TreeNodeExport ValueDATAPOINT_VDI_2_3_7 = new TreeNodeExport("DATAPOINT_VDI_2_3_7", "AJ", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_3_7);

            TreeNodeExport ValueDATAPOINT_VDI_2_3_8 = new TreeNodeExport("DATAPOINT_VDI_2_3_8", "AK", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_3_8);

            TreeNodeExport ValueDATAPOINT_VDI_2_3_9 = new TreeNodeExport("DATAPOINT_VDI_2_3_9", "AL", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_3_9);

            // The five 2_4_x entries take AM to AQ; each group boundary simply continues the
            // letter sequence.
            TreeNodeExport ValueDATAPOINT_VDI_2_4_1 = new TreeNodeExport("DATAPOINT_VDI_2_4_1", "AM", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_4_1);

            TreeNodeExport ValueDATAPOINT_VDI_2_4_2 = new TreeNodeExport("DATAPOINT_VDI_2_4_2", "AN", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_4_2);

            TreeNodeExport ValueDATAPOINT_VDI_2_4_3 = new TreeNodeExport("DATAPOINT_VDI_2_4_3", "AO", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_4_3);

            TreeNodeExport ValueDATAPOINT_VDI_2_4_4 = new TreeNodeExport("DATAPOINT_VDI_2_4_4", "AP", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_4_4);

            TreeNodeExport ValueDATAPOINT_VDI_2_4_5 = new TreeNodeExport("DATAPOINT_VDI_2_4_5", "AQ", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_4_5);

            // The four 2_5_x entries take AR to AU, and the five 2_6_x entries after them take AV
            // to AZ.
            TreeNodeExport ValueDATAPOINT_VDI_2_5_1 = new TreeNodeExport("DATAPOINT_VDI_2_5_1", "AR", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_5_1);

            TreeNodeExport ValueDATAPOINT_VDI_2_5_2 = new TreeNodeExport("DATAPOINT_VDI_2_5_2", "AS", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_5_2);

            TreeNodeExport ValueDATAPOINT_VDI_2_5_3 = new TreeNodeExport("DATAPOINT_VDI_2_5_3", "AT", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_5_3);

            TreeNodeExport ValueDATAPOINT_VDI_2_5_4 = new TreeNodeExport("DATAPOINT_VDI_2_5_4", "AU", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_5_4);

            TreeNodeExport ValueDATAPOINT_VDI_2_6_1 = new TreeNodeExport("DATAPOINT_VDI_2_6_1", "AV", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_6_1);

            TreeNodeExport ValueDATAPOINT_VDI_2_6_2 = new TreeNodeExport("DATAPOINT_VDI_2_6_2", "AW", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_6_2);

            TreeNodeExport ValueDATAPOINT_VDI_2_6_3 = new TreeNodeExport("DATAPOINT_VDI_2_6_3", "AX", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_6_3);

            TreeNodeExport ValueDATAPOINT_VDI_2_6_4 = new TreeNodeExport("DATAPOINT_VDI_2_6_4", "AY", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_6_4);

            TreeNodeExport ValueDATAPOINT_VDI_2_6_5 = new TreeNodeExport("DATAPOINT_VDI_2_6_5", "AZ", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_6_5);

            // The 2_7 group has a single entry, "BA", the second rollover point in the sequence
            // after Z.
            TreeNodeExport ValueDATAPOINT_VDI_2_7_1 = new TreeNodeExport("DATAPOINT_VDI_2_7_1", "BA", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_2_7_1);

            // The six 3_1_x entries take BB to BG, the highest letter used by any VDI entry. The
            // note node's "BH" depends on this end point.
            TreeNodeExport ValueDATAPOINT_VDI_3_1_1 = new TreeNodeExport("DATAPOINT_VDI_3_1_1", "BB", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_3_1_1);

            TreeNodeExport ValueDATAPOINT_VDI_3_1_2 = new TreeNodeExport("DATAPOINT_VDI_3_1_2", "BC", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_3_1_2);

            TreeNodeExport ValueDATAPOINT_VDI_3_1_3 = new TreeNodeExport("DATAPOINT_VDI_3_1_3", "BD", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_3_1_3);

            TreeNodeExport ValueDATAPOINT_VDI_3_1_4 = new TreeNodeExport("DATAPOINT_VDI_3_1_4", "BE", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_3_1_4);

            TreeNodeExport ValueDATAPOINT_VDI_3_1_5 = new TreeNodeExport("DATAPOINT_VDI_3_1_5", "BF", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_3_1_5);

            // This is the last child of ag1. Once it is added the tree is complete and the root is
            // appended to TreeExport, so any node meant for this template must be created and
            // added before that call.
            TreeNodeExport ValueDATAPOINT_VDI_3_1_6 = new TreeNodeExport("DATAPOINT_VDI_3_1_6", "BG", "CellValue", ag1, false);
            ag1.Children.Add(ValueDATAPOINT_VDI_3_1_6);

            // Add to list
            TreeExport.Add(Account);
        }
    }
}
