/*
 * Builds a fixed export template tree when its button is clicked and appends that tree to
 * TreeExport. The tree has one root with four children: File, Sheet, System and Row. System holds
 * cells tagged CellSystem. Row holds cells tagged CellValue. Each node gets three strings, a
 * parent and a flag, and is then attached to its parent through Children.Add. The code has no
 * branches and reads no input, so every click adds a tree of the same shape and values. Only the
 * two strings taken from if_languageConverter can differ, since they follow the current language.
 */
#region Using Directives
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.TextFormatting;
using System.Windows.Threading;
using MahApps.Metro;
using BELDANOR.Converters;
#endregion

#pragma warning disable CA1416 // Validate platform compatibility

namespace BELDANOR.Pops;

public partial class Pop_Export_Templates : MahApps.Metro.Controls.MetroWindow, INotifyPropertyChanged
{
    /// <summary>
    /// Click handler that ignores sender and e. It builds the whole tree in local variables and
    /// publishes it only in the final statement. If any constructor or converter call throws
    /// earlier, TreeExport is left untouched and the half-built nodes are dropped with the locals.
    /// The template's contents live entirely in the literals below, so changing a cell means
    /// editing its line.
    /// </summary>
    private void Btn_ExcelDatapointFL05BW_Click(object sender, RoutedEventArgs e)
    {
        // Root of the template. It is the only node built with a null parent, so it is the node
        // handed to TreeExport at the end. Its first and third arguments are the fixed text
        // ExcelFL05BW. Its second argument is looked up through the converter from the
        // LANG.IC.FunctionList2005BW key, so that text changes with the language while the two
        // identifiers stay fixed.
        TreeNodeExport tn_Config = new TreeNodeExport("ExcelFL05BW", if_languageConverter.ConvertInCode("LANG.IC.FunctionList2005BW"), "ExcelFL05BW", null, false);

        // The root's four children are created in the order File, Sheet, System, Row, and each is
        // added to tn_Config right after it is built. The File node's second argument is the fixed
        // literal XY.xlsx. Nothing in this method derives it from a dialog or from the window's
        // state.
        TreeNodeExport tn_config_file = new TreeNodeExport("File", "XY.xlsx", "File", tn_Config, false);
        // Each node's parent is passed to the constructor, and the same node is also added to that
        // parent's Children list. This method always does both, so the links from child to parent
        // and from parent to child match for every node.
        tn_Config.Children.Add(tn_config_file);
        // Unlike File, the Sheet node's second argument comes from the converter (key
        // LANG.IC.Sheet1), so the sheet text follows the language setting in effect when the
        // button is clicked, not the setting in effect at export time.
        TreeNodeExport tn_config_sheet = new TreeNodeExport("Sheet", if_languageConverter.ConvertInCode("LANG.IC.Sheet1"), "Sheet", tn_Config, false);
        tn_Config.Children.Add(tn_config_sheet);
        // The System node's second argument is the empty string. The node only serves as the
        // parent of the 27 CellSystem nodes created below.
        TreeNodeExport tn_config_system = new TreeNodeExport("System", "", "System", tn_Config, false);
        tn_Config.Children.Add(tn_config_system);
        // The Row node's second argument is the string 6, not a number. It is the parent of every
        // CellValue node, so anything reading it as a row index has to convert the text.
        TreeNodeExport tn_config_Row = new TreeNodeExport("Row", "6", "Row", tn_Config, false);
        tn_Config.Children.Add(tn_config_Row);

        // The System block starts here. Its 27 CellSystem nodes are the eight KEY_ names from
        // KEY_ASP_NAME to KEY_ASPISP_GENERATED, followed by R1 to R19. Only this first node has a
        // non-empty second argument, A1, which combines a column letter with a row number. The
        // other 26 are empty, and every node in this block passes false as the flag.
        TreeNodeExport tn_config_cells_KEY_ASP_NAME = new TreeNodeExport("KEY_ASP_NAME", "A1", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_KEY_ASP_NAME);
        // The first eight names in this block appear again, in the same order, as the first eight
        // CellValue nodes under Row. A search of the whole tree by first argument alone finds two
        // nodes for KEY_ASP_DESCRIPTION. The type tag or the parent is what tells them apart.
        TreeNodeExport tn_config_cells_KEY_ASP_DESCRIPTION = new TreeNodeExport("KEY_ASP_DESCRIPTION", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_KEY_ASP_DESCRIPTION);
        TreeNodeExport tn_config_cells_KEY_PROPERTY = new TreeNodeExport("KEY_PROPERTY", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_KEY_PROPERTY);
        TreeNodeExport tn_config_cells_KEY_BUILDING = new TreeNodeExport("KEY_BUILDING", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_KEY_BUILDING);
        // Like its neighbours, KEY_ASP here is an empty CellSystem entry. Its CellValue twin under
        // Row is also empty, so neither copy carries a value in this template.
        TreeNodeExport tn_config_cells_KEY_ASP = new TreeNodeExport("KEY_ASP", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_KEY_ASP);
        TreeNodeExport tn_config_cells_KEY_CPU = new TreeNodeExport("KEY_CPU", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_KEY_CPU);
        TreeNodeExport tn_config_cells_KEY_INSTALLATION = new TreeNodeExport("KEY_INSTALLATION", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_KEY_INSTALLATION);
        // KEY_ASPISP_GENERATED is the last KEY_ name in the System block. The R nodes that follow
        // have no counterpart anywhere under Row.
        TreeNodeExport tn_config_cells_KEY_ASPISP_GENERATED = new TreeNodeExport("KEY_ASPISP_GENERATED", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_KEY_ASPISP_GENERATED);
        // The nineteen nodes R1 to R19 are numbered consecutively with no gap. All are empty
        // CellSystem nodes with the flag false, so they differ only in their first argument.
        TreeNodeExport tn_config_cells_R1 = new TreeNodeExport("R1", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R1);
        TreeNodeExport tn_config_cells_R2 = new TreeNodeExport("R2", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R2);
        TreeNodeExport tn_config_cells_R3 = new TreeNodeExport("R3", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R3);
        TreeNodeExport tn_config_cells_R4 = new TreeNodeExport("R4", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R4);
        TreeNodeExport tn_config_cells_R5 = new TreeNodeExport("R5", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R5);
        TreeNodeExport tn_config_cells_R6 = new TreeNodeExport("R6", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R6);
        TreeNodeExport tn_config_cells_R7 = new TreeNodeExport("R7", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R7);
        TreeNodeExport tn_config_cells_R8 = new TreeNodeExport("R8", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R8);
        TreeNodeExport tn_config_cells_R9 = new TreeNodeExport("R9", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R9);
        // From R10 upward the names have two digits. If these strings are sorted as text rather
        // than by number, R10 sorts before R2.
        TreeNodeExport tn_config_cells_R10 = new TreeNodeExport("R10", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R10);
        TreeNodeExport tn_config_cells_R11 = new TreeNodeExport("R11", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R11);
        TreeNodeExport tn_config_cells_R12 = new TreeNodeExport("R12", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R12);
        TreeNodeExport tn_config_cells_R13 = new TreeNodeExport("R13", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R13);
        TreeNodeExport tn_config_cells_R14 = new TreeNodeExport("R14", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R14);
        TreeNodeExport tn_config_cells_R15 = new TreeNodeExport("R15", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R15);
        TreeNodeExport tn_config_cells_R16 = new TreeNodeExport("R16", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R16);
        TreeNodeExport tn_config_cells_R17 = new TreeNodeExport("R17", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R17);
        TreeNodeExport tn_config_cells_R18 = new TreeNodeExport("R18", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R18);
        // R19 is the last System child, which brings tn_config_system to 27 children: 8 KEY_ nodes
        // plus 19 R nodes.
        TreeNodeExport tn_config_cells_R19 = new TreeNodeExport("R19", "", "CellSystem", tn_config_system, false);
        tn_config_system.Children.Add(tn_config_cells_R19);

        // The Row block starts here. All of its nodes use the type tag CellValue and have
        // tn_config_Row as their parent. Across the whole block, each letter code from A through
        // CX is used by exactly one node, 102 codes in sequence with no gaps. The remaining 46
        // nodes are empty. A new column therefore needs a code after CX, or it will repeat an
        // existing one.
        TreeNodeExport tn_config_cells_KEY_ASP_NAME_V = new TreeNodeExport("KEY_ASP_NAME", "", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_KEY_ASP_NAME_V);
        // Like the KEY_ASP_NAME line above, this mirrors a System name but carries an empty value.
        // Unlike the System copy of KEY_ASP_NAME, no Row copy of these eight names gets a letter.
        TreeNodeExport tn_config_cells_KEY_ASP_DESCRIPTION_V = new TreeNodeExport("KEY_ASP_DESCRIPTION", "", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_KEY_ASP_DESCRIPTION_V);
        TreeNodeExport tn_config_cells_KEY_PROPERTY_V = new TreeNodeExport("KEY_PROPERTY", "", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_KEY_PROPERTY_V);
        TreeNodeExport tn_config_cells_KEY_BUILDING_V = new TreeNodeExport("KEY_BUILDING", "", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_KEY_BUILDING_V);
        TreeNodeExport tn_config_cells_KEY_ASP_V = new TreeNodeExport("KEY_ASP", "", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_KEY_ASP_V);
        TreeNodeExport tn_config_cells_KEY_CPU_V = new TreeNodeExport("KEY_CPU", "", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_KEY_CPU_V);
        TreeNodeExport tn_config_cells_KEY_INSTALLATION_V = new TreeNodeExport("KEY_INSTALLATION", "", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_KEY_INSTALLATION_V);
        // KEY_ASPISP_GENERATED ends the eight names shared with the System block. The names from
        // here on occur only under Row.
        TreeNodeExport tn_config_cells_KEY_ASPISP_GENERATED_V = new TreeNodeExport("KEY_ASPISP_GENERATED", "", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_KEY_ASPISP_GENERATED_V);
        // This is the first Row node with a non-empty value, B, and the first node in the method
        // with the flag true. The flag is true in exactly three unbroken runs: the six nodes from
        // KEY_SYSTEM_NAME to KEY_SYSTEM_GENERATED, the eleven from COMPONENT_KEY to
        // COMPONENT_MARK, and the fourteen from DATAPOINT_KEY to DATAPOINT_MARK. That makes 31
        // nodes in total, and every other node passes false.
        TreeNodeExport tn_config_cells_KEY_SYSTEM_NAME_V = new TreeNodeExport("KEY_SYSTEM_NAME", "B", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_KEY_SYSTEM_NAME_V);
        // KEY_SYSTEM_DESCRIPTION and the four nodes after it keep the flag true with an empty
        // value. Within a run, the flag is set regardless of whether the value is empty.
        TreeNodeExport tn_config_cells_KEY_SYSTEM_DESCRIPTION_V = new TreeNodeExport("KEY_SYSTEM_DESCRIPTION", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_KEY_SYSTEM_DESCRIPTION_V);
        TreeNodeExport tn_config_cells_KEY_ASSEMBLY_V = new TreeNodeExport("KEY_ASSEMBLY", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_KEY_ASSEMBLY_V);
        TreeNodeExport tn_config_cells_KEY_SYSTEM_V = new TreeNodeExport("KEY_SYSTEM", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_KEY_SYSTEM_V);
        TreeNodeExport tn_config_cells_KEY_TYP_V = new TreeNodeExport("KEY_TYP", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_KEY_TYP_V);
        // KEY_SYSTEM_GENERATED closes the first run of nodes with the flag true. The page nodes
        // right after it go back to false.
        TreeNodeExport tn_config_cells_KEY_SYSTEM_GENERATED_V = new TreeNodeExport("KEY_SYSTEM_GENERATED", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_KEY_SYSTEM_GENERATED_V);
        // KEY_PAGE_NAME and KEY_PAGE_DESCRIPTION sit between the two flagged runs. Both are empty
        // with the flag false.
        TreeNodeExport tn_config_cells_KEY_PAGE_NAME_V = new TreeNodeExport("KEY_PAGE_NAME", "", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_KEY_PAGE_NAME_V);
        TreeNodeExport tn_config_cells_KEY_PAGE_DESCRIPTION_V = new TreeNodeExport("KEY_PAGE_DESCRIPTION", "", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_KEY_PAGE_DESCRIPTION_V);
        // COMPONENT_KEYCOUNTER passes false even though the eleven COMPONENT_ nodes after it pass
        // true. The flag is set node by node and does not follow the name prefix.
        TreeNodeExport tn_config_cells_COMPONENT_KEYCOUNTER_V = new TreeNodeExport("COMPONENT_KEYCOUNTER", "", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_COMPONENT_KEYCOUNTER_V);
        // COMPONENT_KEY opens the second flagged run of eleven nodes, which ends at
        // COMPONENT_MARK. None of the eleven has a value.
        TreeNodeExport tn_config_cells_COMPONENT_KEY_V = new TreeNodeExport("COMPONENT_KEY", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_COMPONENT_KEY_V);
        TreeNodeExport tn_config_cells_COMPONENT_FUNCTION_V = new TreeNodeExport("COMPONENT_FUNCTION", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_COMPONENT_FUNCTION_V);
        TreeNodeExport tn_config_cells_COMPONENT_INSTALLATION_V = new TreeNodeExport("COMPONENT_INSTALLATION", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_COMPONENT_INSTALLATION_V);
        TreeNodeExport tn_config_cells_COMPONENT_FUNCTIONPLACE_V = new TreeNodeExport("COMPONENT_FUNCTIONPLACE", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_COMPONENT_FUNCTIONPLACE_V);
        TreeNodeExport tn_config_cells_COMPONENT_TECHNICAL_V = new TreeNodeExport("COMPONENT_TECHNICAL", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_COMPONENT_TECHNICAL_V);
        TreeNodeExport tn_config_cells_COMPONENT_ENGRAVED_V = new TreeNodeExport("COMPONENT_ENGRAVED", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_COMPONENT_ENGRAVED_V);
        TreeNodeExport tn_config_cells_COMPONENT_SYMBOL_V = new TreeNodeExport("COMPONENT_SYMBOL", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_COMPONENT_SYMBOL_V);
        TreeNodeExport tn_config_cells_COMPONENT_LEVEL_V = new TreeNodeExport("COMPONENT_LEVEL", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_COMPONENT_LEVEL_V);
        TreeNodeExport tn_config_cells_COMPONENT_ROOM_V = new TreeNodeExport("COMPONENT_ROOM", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_COMPONENT_ROOM_V);
        TreeNodeExport tn_config_cells_COMPONENT_SEGMENT_V = new TreeNodeExport("COMPONENT_SEGMENT", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_COMPONENT_SEGMENT_V);
        // COMPONENT_MARK ends the second flagged run. The three KEY_COMPONENT nodes that follow
        // pass false.
        TreeNodeExport tn_config_cells_COMPONENT_MARK_V = new TreeNodeExport("COMPONENT_MARK", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_COMPONENT_MARK_V);
        // KEY_COMPONENT, KEY_COMPONENT_LABEL and KEY_COMPONENT_++ form a trio. It matches the
        // KEY_DATAPOINT trio further down in names and flags. The trios differ only in value: this
        // one stays empty, while KEY_DATAPOINT_++ gets C.
        TreeNodeExport tn_config_cells_KEY_COMPONENT_V = new TreeNodeExport("KEY_COMPONENT", "", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_KEY_COMPONENT_V);
        TreeNodeExport tn_config_cells_KEY_COMPONENT_LABEL_V = new TreeNodeExport("KEY_COMPONENT_LABEL", "", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_KEY_COMPONENT_LABEL_V);
        // The first argument is the literal text KEY_COMPONENT_++. The word PLUS appears only in
        // the C# variable name and nowhere in the tree, so a match on this node needs the exact ++
        // characters.
        TreeNodeExport tn_config_cells_KEY_COMPONENT_PLUS_V = new TreeNodeExport("KEY_COMPONENT_++", "", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_KEY_COMPONENT_PLUS_V);
        // DATAPOINT_KEY opens the third and longest flagged run, fourteen nodes through
        // DATAPOINT_MARK. All fourteen have empty values.
        TreeNodeExport tn_config_cells_DATAPOINT_KEY_V = new TreeNodeExport("DATAPOINT_KEY", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_KEY_V);
        TreeNodeExport tn_config_cells_DATAPOINT_TYPE_V = new TreeNodeExport("DATAPOINT_TYPE", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_TYPE_V);
        TreeNodeExport tn_config_cells_DATAPOINT_COMMUNICATION_V = new TreeNodeExport("DATAPOINT_COMMUNICATION", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_COMMUNICATION_V);
        TreeNodeExport tn_config_cells_DATAPOINT_FUNCTION_V = new TreeNodeExport("DATAPOINT_FUNCTION", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_FUNCTION_V);
        TreeNodeExport tn_config_cells_DATAPOINT_FUNCTIONSHORT_V = new TreeNodeExport("DATAPOINT_FUNCTIONSHORT", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_FUNCTIONSHORT_V);
        TreeNodeExport tn_config_cells_DATAPOINT_FUNCTIONLONG_V = new TreeNodeExport("DATAPOINT_FUNCTIONLONG", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_FUNCTIONLONG_V);
        // DATAPOINT_LVB sits in the middle of the third flagged run. Like its neighbours, it has
        // the flag true and an empty value.
        TreeNodeExport tn_config_cells_DATAPOINT_LVB_V = new TreeNodeExport("DATAPOINT_LVB", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_LVB_V);
        TreeNodeExport tn_config_cells_DATAPOINT_SIGNAL_V = new TreeNodeExport("DATAPOINT_SIGNAL", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_SIGNAL_V);
        TreeNodeExport tn_config_cells_DATAPOINT_FUNCTION_SOURCE_V = new TreeNodeExport("DATAPOINT_FUNCTION_SOURCE", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_FUNCTION_SOURCE_V);
        TreeNodeExport tn_config_cells_DATAPOINT_FUNCTION_NAME_V = new TreeNodeExport("DATAPOINT_FUNCTION_NAME", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_FUNCTION_NAME_V);
        TreeNodeExport tn_config_cells_DATAPOINT_FUNCTION_NOTE_V = new TreeNodeExport("DATAPOINT_FUNCTION_NOTE", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_FUNCTION_NOTE_V);
        TreeNodeExport tn_config_cells_DATAPOINT_NOTE_V = new TreeNodeExport("DATAPOINT_NOTE", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_NOTE_V);
        TreeNodeExport tn_config_cells_DATAPOINT_COMMENT_V = new TreeNodeExport("DATAPOINT_COMMENT", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_COMMENT_V);
        // DATAPOINT_MARK is the last node in the method with the flag true. Every node created
        // after it passes false.
        TreeNodeExport tn_config_cells_DATAPOINT_MARK_V = new TreeNodeExport("DATAPOINT_MARK", "", "CellValue", tn_config_Row, true);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_MARK_V);
        // The KEY_DATAPOINT trio repeats the KEY_COMPONENT pattern: the plain and LABEL nodes are
        // empty, and only the ++ node gets a letter.
        TreeNodeExport tn_config_cells_KEY_DATAPOINT_V = new TreeNodeExport("KEY_DATAPOINT", "", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_KEY_DATAPOINT_V);
        TreeNodeExport tn_config_cells_KEY_DATAPOINT_LABEL_V = new TreeNodeExport("KEY_DATAPOINT_LABEL", "", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_KEY_DATAPOINT_LABEL_V);
        // The value C completes the first three letter codes, which are spread across the list: B
        // belongs to KEY_SYSTEM_NAME, C to this node and A to DATAPOINT_VDI_WARNING on the next
        // node. The order of the children therefore does not follow the order of the letters.
        TreeNodeExport tn_config_cells_KEY_DATAPOINT_PLUS_V = new TreeNodeExport("KEY_DATAPOINT_++", "C", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_KEY_DATAPOINT_PLUS_V);
        // DATAPOINT_VDI_WARNING takes A even though it is created after the nodes holding B and C.
        // Code that needs the nodes in letter order has to sort by value rather than rely on the
        // order in which they were added.
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_WARNING_V = new TreeNodeExport("DATAPOINT_VDI_WARNING", "A", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_WARNING_V);
        // DATAPOINT_VDI_NOTE claims BB ahead of the numbered sequence. Because of this, the
        // sequence below runs D through BA and then skips to BC, which is assigned to
        // DATAPOINT_VDI_1_6.
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_NOTE_V = new TreeNodeExport("DATAPOINT_VDI_NOTE", "BB", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_NOTE_V);
        // From here the letters rise by one per node: D to Z, then AA onwards. Worked example: D
        // is column 4, and the five nodes VDI_1_1 to VDI_1_5 take D to H, so VDI_2_1 receives I,
        // column 9.
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_1_1_V = new TreeNodeExport("DATAPOINT_VDI_1_1", "D", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_1_1_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_1_2_V = new TreeNodeExport("DATAPOINT_VDI_1_2", "E", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_1_2_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_1_3_V = new TreeNodeExport("DATAPOINT_VDI_1_3", "F", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_1_3_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_1_4_V = new TreeNodeExport("DATAPOINT_VDI_1_4", "G", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_1_4_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_1_5_V = new TreeNodeExport("DATAPOINT_VDI_1_5", "H", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_1_5_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_2_1_V = new TreeNodeExport("DATAPOINT_VDI_2_1", "I", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_2_1_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_2_2_V = new TreeNodeExport("DATAPOINT_VDI_2_2", "J", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_2_2_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_2_3_V = new TreeNodeExport("DATAPOINT_VDI_2_3", "K", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_2_3_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_2_4_V = new TreeNodeExport("DATAPOINT_VDI_2_4", "L", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_2_4_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_2_5_V = new TreeNodeExport("DATAPOINT_VDI_2_5", "M", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_2_5_V);
        // Group 3 begins at N because groups 1 and 2 together use the ten columns D to M. Its
        // first part ends at VDI_3_6 = S, and the group continues below at VDI_3_7 = BI.
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_3_1_V = new TreeNodeExport("DATAPOINT_VDI_3_1", "N", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_3_1_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_3_2_V = new TreeNodeExport("DATAPOINT_VDI_3_2", "O", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_3_2_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_3_3_V = new TreeNodeExport("DATAPOINT_VDI_3_3", "P", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_3_3_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_3_4_V = new TreeNodeExport("DATAPOINT_VDI_3_4", "Q", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_3_4_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_3_5_V = new TreeNodeExport("DATAPOINT_VDI_3_5", "R", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_3_5_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_3_6_V = new TreeNodeExport("DATAPOINT_VDI_3_6", "S", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_3_6_V);
        // Group 4 has five nodes, T to X. Like groups 2, 5 and 8, it has no continuation further
        // down.
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_4_1_V = new TreeNodeExport("DATAPOINT_VDI_4_1", "T", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_4_1_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_4_2_V = new TreeNodeExport("DATAPOINT_VDI_4_2", "U", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_4_2_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_4_3_V = new TreeNodeExport("DATAPOINT_VDI_4_3", "V", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_4_3_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_4_4_V = new TreeNodeExport("DATAPOINT_VDI_4_4", "W", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_4_4_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_4_5_V = new TreeNodeExport("DATAPOINT_VDI_4_5", "X", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_4_5_V);
        // Group 5 has eight nodes and crosses the rollover from one letter to two: 5_1 = Y, 5_2 =
        // Z, 5_3 = AA. AA is column 27 because two-letter codes count 26 × first + second, so 26 ×
        // 1 + 1 = 27.
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_5_1_V = new TreeNodeExport("DATAPOINT_VDI_5_1", "Y", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_5_1_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_5_2_V = new TreeNodeExport("DATAPOINT_VDI_5_2", "Z", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_5_2_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_5_3_V = new TreeNodeExport("DATAPOINT_VDI_5_3", "AA", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_5_3_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_5_4_V = new TreeNodeExport("DATAPOINT_VDI_5_4", "AB", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_5_4_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_5_5_V = new TreeNodeExport("DATAPOINT_VDI_5_5", "AC", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_5_5_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_5_6_V = new TreeNodeExport("DATAPOINT_VDI_5_6", "AD", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_5_6_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_5_7_V = new TreeNodeExport("DATAPOINT_VDI_5_7", "AE", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_5_7_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_5_8_V = new TreeNodeExport("DATAPOINT_VDI_5_8", "AF", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_5_8_V);
        // Group 6 has thirteen nodes, AG to AS (columns 33 to 45). Its numbering resumes further
        // down at VDI_6_14 = BO.
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_6_1_V = new TreeNodeExport("DATAPOINT_VDI_6_1", "AG", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_6_1_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_6_2_V = new TreeNodeExport("DATAPOINT_VDI_6_2", "AH", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_6_2_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_6_3_V = new TreeNodeExport("DATAPOINT_VDI_6_3", "AI", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_6_3_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_6_4_V = new TreeNodeExport("DATAPOINT_VDI_6_4", "AJ", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_6_4_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_6_5_V = new TreeNodeExport("DATAPOINT_VDI_6_5", "AK", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_6_5_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_6_6_V = new TreeNodeExport("DATAPOINT_VDI_6_6", "AL", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_6_6_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_6_7_V = new TreeNodeExport("DATAPOINT_VDI_6_7", "AM", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_6_7_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_6_8_V = new TreeNodeExport("DATAPOINT_VDI_6_8", "AN", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_6_8_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_6_9_V = new TreeNodeExport("DATAPOINT_VDI_6_9", "AO", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_6_9_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_6_10_V = new TreeNodeExport("DATAPOINT_VDI_6_10", "AP", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_6_10_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_6_11_V = new TreeNodeExport("DATAPOINT_VDI_6_11", "AQ", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_6_11_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_6_12_V = new TreeNodeExport("DATAPOINT_VDI_6_12", "AR", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_6_12_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_6_13_V = new TreeNodeExport("DATAPOINT_VDI_6_13", "AS", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_6_13_V);
        // Group 7's first part has only four nodes, AT to AW. The rest of group 7, from 7_5 to
        // 7_35, follows near the end with BT to CX.
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_1_V = new TreeNodeExport("DATAPOINT_VDI_7_1", "AT", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_1_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_2_V = new TreeNodeExport("DATAPOINT_VDI_7_2", "AU", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_2_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_3_V = new TreeNodeExport("DATAPOINT_VDI_7_3", "AV", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_3_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_4_V = new TreeNodeExport("DATAPOINT_VDI_7_4", "AW", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_4_V);
        // Group 8 has four nodes, AX to BA. VDI_8_4 = BA (column 53) is the last code before the
        // one reserved by DATAPOINT_VDI_NOTE.
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_8_1_V = new TreeNodeExport("DATAPOINT_VDI_8_1", "AX", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_8_1_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_8_2_V = new TreeNodeExport("DATAPOINT_VDI_8_2", "AY", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_8_2_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_8_3_V = new TreeNodeExport("DATAPOINT_VDI_8_3", "AZ", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_8_3_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_8_4_V = new TreeNodeExport("DATAPOINT_VDI_8_4", "BA", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_8_4_V);
        // Group 1 resumes after group 8, with VDI_1_6 picking up from the 1_5 where group 1
        // stopped. Its letter is BC, not BB, because BB is taken: 26 × 2 + 3 = column 55. The six
        // nodes VDI_1_6 to VDI_1_11 take BC to BH.
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_1_6_V = new TreeNodeExport("DATAPOINT_VDI_1_6", "BC", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_1_6_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_1_7_V = new TreeNodeExport("DATAPOINT_VDI_1_7", "BD", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_1_7_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_1_8_V = new TreeNodeExport("DATAPOINT_VDI_1_8", "BE", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_1_8_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_1_9_V = new TreeNodeExport("DATAPOINT_VDI_1_9", "BF", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_1_9_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_1_10_V = new TreeNodeExport("DATAPOINT_VDI_1_10", "BG", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_1_10_V);
        // VDI_1_11 = BH, column 60, is the last of the group 1 continuation. Group 3's
        // continuation starts right after it at BI.
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_1_11_V = new TreeNodeExport("DATAPOINT_VDI_1_11", "BH", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_1_11_V);

        // The last stretch continues three groups, each from exactly where its first part stopped:
        // group 3 from 3_6 to 3_7 (BI to BN), group 6 from 6_13 to 6_14 (BO to BS), and group 7
        // from 7_4 to 7_5 (BT to CX). The letters continue without a gap from BH.
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_3_7_V = new TreeNodeExport("DATAPOINT_VDI_3_7", "BI", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_3_7_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_3_8_V = new TreeNodeExport("DATAPOINT_VDI_3_8", "BJ", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_3_8_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_3_9_V = new TreeNodeExport("DATAPOINT_VDI_3_9", "BK", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_3_9_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_3_10_V = new TreeNodeExport("DATAPOINT_VDI_3_10", "BL", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_3_10_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_3_11_V = new TreeNodeExport("DATAPOINT_VDI_3_11", "BM", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_3_11_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_3_12_V = new TreeNodeExport("DATAPOINT_VDI_3_12", "BN", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_3_12_V);
        // VDI_6_14 to VDI_6_18 take BO to BS, five columns, so group 6 ends at 18 nodes in total:
        // thirteen earlier plus these five.
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_6_14_V = new TreeNodeExport("DATAPOINT_VDI_6_14", "BO", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_6_14_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_6_15_V = new TreeNodeExport("DATAPOINT_VDI_6_15", "BP", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_6_15_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_6_16_V = new TreeNodeExport("DATAPOINT_VDI_6_16", "BQ", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_6_16_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_6_17_V = new TreeNodeExport("DATAPOINT_VDI_6_17", "BR", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_6_17_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_6_18_V = new TreeNodeExport("DATAPOINT_VDI_6_18", "BS", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_6_18_V);
        // VDI_7_5 = BT is column 26 × 2 + 20 = 72. The 31 nodes 7_5 through 7_35 fill columns 72
        // to 102, which makes group 7 the largest group at 35 nodes.
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_5_V = new TreeNodeExport("DATAPOINT_VDI_7_5", "BT", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_5_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_6_V = new TreeNodeExport("DATAPOINT_VDI_7_6", "BU", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_6_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_7_V = new TreeNodeExport("DATAPOINT_VDI_7_7", "BV", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_7_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_8_V = new TreeNodeExport("DATAPOINT_VDI_7_8", "BW", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_8_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_9_V = new TreeNodeExport("DATAPOINT_VDI_7_9", "BX", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_9_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_10_V = new TreeNodeExport("DATAPOINT_VDI_7_10", "BY", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_10_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_11_V = new TreeNodeExport("DATAPOINT_VDI_7_11", "BZ", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_11_V);
        // VDI_7_12 crosses from BZ to CA. CA is column 26 × 3 + 1 = 79, one past BZ at 78.
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_12_V = new TreeNodeExport("DATAPOINT_VDI_7_12", "CA", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_12_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_13_V = new TreeNodeExport("DATAPOINT_VDI_7_13", "CB", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_13_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_14_V = new TreeNodeExport("DATAPOINT_VDI_7_14", "CC", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_14_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_15_V = new TreeNodeExport("DATAPOINT_VDI_7_15", "CD", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_15_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_16_V = new TreeNodeExport("DATAPOINT_VDI_7_16", "CE", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_16_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_17_V = new TreeNodeExport("DATAPOINT_VDI_7_17", "CF", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_17_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_18_V = new TreeNodeExport("DATAPOINT_VDI_7_18", "CG", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_18_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_19_V = new TreeNodeExport("DATAPOINT_VDI_7_19", "CH", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_19_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_20_V = new TreeNodeExport("DATAPOINT_VDI_7_20", "CI", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_20_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_21_V = new TreeNodeExport("DATAPOINT_VDI_7_21", "CJ", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_21_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_22_V = new TreeNodeExport("DATAPOINT_VDI_7_22", "CK", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_22_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_23_V = new TreeNodeExport("DATAPOINT_VDI_7_23", "CL", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_23_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_24_V = new TreeNodeExport("DATAPOINT_VDI_7_24", "CM", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_24_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_25_V = new TreeNodeExport("DATAPOINT_VDI_7_25", "CN", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_25_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_26_V = new TreeNodeExport("DATAPOINT_VDI_7_26", "CO", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_26_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_27_V = new TreeNodeExport("DATAPOINT_VDI_7_27", "CP", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_27_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_28_V = new TreeNodeExport("DATAPOINT_VDI_7_28", "CQ", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_28_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_29_V = new TreeNodeExport("DATAPOINT_VDI_7_29", "CR", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_29_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_30_V = new TreeNodeExport("DATAPOINT_VDI_7_30", "CS", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_30_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_31_V = new TreeNodeExport("DATAPOINT_VDI_7_31", "CT", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_31_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_32_V = new TreeNodeExport("DATAPOINT_VDI_7_32", "CU", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_32_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_33_V = new TreeNodeExport("DATAPOINT_VDI_7_33", "CV", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_33_V);
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_34_V = new TreeNodeExport("DATAPOINT_VDI_7_34", "CW", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_34_V);
        // VDI_7_35 = CX is the last node created and holds the highest code. CX is column 26 × 3 +
        // 24 = 102, matching the 102 distinct codes used in the Row block.
        TreeNodeExport tn_config_cells_DATAPOINT_VDI_7_35_V = new TreeNodeExport("DATAPOINT_VDI_7_35", "CX", "CellValue", tn_config_Row, false);
        tn_config_Row.Children.Add(tn_config_cells_DATAPOINT_VDI_7_35_V);
      
        // The root is added only after every descendant is attached, so the tree is complete by
        // the time it reaches TreeExport. The method does not check for an existing ExcelFL05BW
        // root, so repeated clicks append further independent copies.
        TreeExport.Add(tn_Config);
    }

}
