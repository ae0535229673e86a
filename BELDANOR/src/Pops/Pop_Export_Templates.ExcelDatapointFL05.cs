/*
 * Builds a fixed export template for a function list and appends it to the window's TreeExport
 * collection. The template is a tree of TreeNodeExport nodes: a root, then a file node, a sheet
 * node, a block of system-level cells and a row of per-entry cells. The partial class is a
 * MetroWindow for export templates. This part holds one button handler and uses only two members
 * of the class, if_languageConverter and TreeExport, with no other shared state. The handler
 * creates the root and its four direct children, fills the System branch, then the Row branch, and
 * attaches each node to its parent as soon as it exists.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using MahApps.Metro.Controls;

namespace BELDANOR.Pops
{
	public partial class Pop_Export_Templates : MetroWindow, INotifyPropertyChanged, IComponentConnector, IStyleConnector
	{
		/// <summary>
		/// Click handler that reads nothing from sender or e. Every click builds the same tree of
		/// 133 nodes and appends a new root to TreeExport: one root, four nodes under it, 27 under
		/// System and 101 under Row. Nothing checks whether the same template is already in
		/// TreeExport, so two clicks leave two separate roots. Each node gets its parent as the
		/// fourth constructor argument and is then added to that parent's Children list. The order
		/// of the Add calls is therefore the order of the children in each list.
		/// </summary>
		private void Btn_ExcelDatapointFL05_Click(object sender, RoutedEventArgs e)
		{
			// Root of the template, passed null as its parent and handed to TreeExport at the end.
			// Its display text comes from ConvertInCode, as does the Sheet value below. The file
			// name and every key are plain literals.
			TreeNodeExport treeNodeExport = new TreeNodeExport("ExcelFL05", if_languageConverter.ConvertInCode("LANG.IC.FunctionList2005"), "ExcelFL05", null);
			// File node with the fixed value "XY.xlsx". For this node and the other three direct
			// children of the root, the first and third constructor arguments are the same word.
			TreeNodeExport treeNodeExport2 = new TreeNodeExport("File", "XY.xlsx", "File", treeNodeExport);
			// File is added before Sheet, System and Row, so the root's Children list holds those
			// four in that order.
			treeNodeExport.Children.Add(treeNodeExport2);
			// The sheet value is a translated text rather than a literal, so the string stored in
			// this node depends on the language active when the button is clicked.
			TreeNodeExport treeNodeExport3 = new TreeNodeExport("Sheet", if_languageConverter.ConvertInCode("LANG.IC.Sheet1"), "Sheet", treeNodeExport);
			treeNodeExport.Children.Add(treeNodeExport3);
			// System branch, created with an empty value. All 27 nodes of kind "CellSystem" hang
			// here, while the per-row cells of kind "CellValue" go under the Row node instead.
			TreeNodeExport treeNodeExport4 = new TreeNodeExport("System", "", "System", treeNodeExport);
			treeNodeExport.Children.Add(treeNodeExport4);
			// Row branch with the value "6". All 101 of its children are of kind "CellValue".
			// Unlike the single filled System child, the filled Row children carry bare letters
			// rather than a letter plus a number.
			TreeNodeExport treeNodeExport5 = new TreeNodeExport("Row", "6", "Row", treeNodeExport);
			treeNodeExport.Children.Add(treeNodeExport5);
			// KEY_ASP_NAME is the only System child with a non-empty value: "A1", a column letter
			// followed by a row number. The other 26 System children are all created with an empty
			// second argument. The same key appears again under Row as a CellValue node, and the
			// two nodes differ only in kind and parent.
			TreeNodeExport treeNodeExport6 = new TreeNodeExport("KEY_ASP_NAME", "A1", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport6);
			// The eight named System keys, from KEY_ASP_NAME to KEY_ASPISP_GENERATED, repeat in
			// the same order as the first eight children of the Row branch.
			TreeNodeExport treeNodeExport7 = new TreeNodeExport("KEY_ASP_DESCRIPTION", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport7);
			TreeNodeExport treeNodeExport8 = new TreeNodeExport("KEY_PROPERTY", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport8);
			TreeNodeExport treeNodeExport9 = new TreeNodeExport("KEY_BUILDING", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport9);
			TreeNodeExport treeNodeExport10 = new TreeNodeExport("KEY_ASP", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport10);
			TreeNodeExport treeNodeExport11 = new TreeNodeExport("KEY_CPU", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport11);
			TreeNodeExport treeNodeExport12 = new TreeNodeExport("KEY_INSTALLATION", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport12);
			TreeNodeExport treeNodeExport13 = new TreeNodeExport("KEY_ASPISP_GENERATED", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport13);
			// R1 to R19 are nineteen more CellSystem nodes with consecutive numeric suffixes,
			// added in ascending order and all empty. With them, System ends with 8 named keys
			// plus 19 numbered ones, 27 in all.
			TreeNodeExport treeNodeExport14 = new TreeNodeExport("R1", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport14);
			TreeNodeExport treeNodeExport15 = new TreeNodeExport("R2", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport15);
			TreeNodeExport treeNodeExport16 = new TreeNodeExport("R3", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport16);
			TreeNodeExport treeNodeExport17 = new TreeNodeExport("R4", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport17);
			TreeNodeExport treeNodeExport18 = new TreeNodeExport("R5", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport18);
			TreeNodeExport treeNodeExport19 = new TreeNodeExport("R6", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport19);
			TreeNodeExport treeNodeExport20 = new TreeNodeExport("R7", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport20);
			TreeNodeExport treeNodeExport21 = new TreeNodeExport("R8", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport21);
			TreeNodeExport treeNodeExport22 = new TreeNodeExport("R9", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport22);
			TreeNodeExport treeNodeExport23 = new TreeNodeExport("R10", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport23);
			TreeNodeExport treeNodeExport24 = new TreeNodeExport("R11", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport24);
			TreeNodeExport treeNodeExport25 = new TreeNodeExport("R12", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport25);
			TreeNodeExport treeNodeExport26 = new TreeNodeExport("R13", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport26);
			TreeNodeExport treeNodeExport27 = new TreeNodeExport("R14", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport27);
			TreeNodeExport treeNodeExport28 = new TreeNodeExport("R15", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport28);
			TreeNodeExport treeNodeExport29 = new TreeNodeExport("R16", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport29);
			TreeNodeExport treeNodeExport30 = new TreeNodeExport("R17", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport30);
			TreeNodeExport treeNodeExport31 = new TreeNodeExport("R18", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport31);
			TreeNodeExport treeNodeExport32 = new TreeNodeExport("R19", "", "CellSystem", treeNodeExport4);
			treeNodeExport4.Children.Add(treeNodeExport32);
			// The first eight Row children repeat the eight named System keys in the same order,
			// this time as CellValue nodes. None of them sets the multi-line flag, and all have
			// empty values.
			TreeNodeExport treeNodeExport33 = new TreeNodeExport("KEY_ASP_NAME", "", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport33);
			TreeNodeExport treeNodeExport34 = new TreeNodeExport("KEY_ASP_DESCRIPTION", "", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport34);
			TreeNodeExport treeNodeExport35 = new TreeNodeExport("KEY_PROPERTY", "", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport35);
			TreeNodeExport treeNodeExport36 = new TreeNodeExport("KEY_BUILDING", "", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport36);
			TreeNodeExport treeNodeExport37 = new TreeNodeExport("KEY_ASP", "", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport37);
			TreeNodeExport treeNodeExport38 = new TreeNodeExport("KEY_CPU", "", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport38);
			TreeNodeExport treeNodeExport39 = new TreeNodeExport("KEY_INSTALLATION", "", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport39);
			TreeNodeExport treeNodeExport40 = new TreeNodeExport("KEY_ASPISP_GENERATED", "", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport40);
			// KEY_SYSTEM_NAME is mapped to column letter "B". From here through
			// KEY_SYSTEM_GENERATED, the six system entries pass isMultipleLinesPossible: true.
			// Nodes that omit the named argument get the constructor's default for it. Across the
			// Row branch, 31 nodes set the flag: these six, eleven component fields and fourteen
			// datapoint fields.
			TreeNodeExport treeNodeExport41 = new TreeNodeExport("KEY_SYSTEM_NAME", "B", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport41);
			TreeNodeExport treeNodeExport42 = new TreeNodeExport("KEY_SYSTEM_DESCRIPTION", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport42);
			TreeNodeExport treeNodeExport43 = new TreeNodeExport("KEY_ASSEMBLY", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport43);
			TreeNodeExport treeNodeExport44 = new TreeNodeExport("KEY_SYSTEM", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport44);
			TreeNodeExport treeNodeExport45 = new TreeNodeExport("KEY_TYP", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport45);
			TreeNodeExport treeNodeExport46 = new TreeNodeExport("KEY_SYSTEM_GENERATED", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport46);
			// KEY_PAGE_NAME and KEY_PAGE_DESCRIPTION sit between the system and component groups
			// and leave the multi-line flag unset, like the key counters and the KEY_ entries.
			TreeNodeExport treeNodeExport47 = new TreeNodeExport("KEY_PAGE_NAME", "", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport47);
			TreeNodeExport treeNodeExport48 = new TreeNodeExport("KEY_PAGE_DESCRIPTION", "", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport48);
			// The component group and the datapoint group share one layout. Each opens with a
			// KEYCOUNTER entry that does not set the flag, follows with a run of flagged fields
			// and closes with three KEY_ entries that are not flagged either.
			TreeNodeExport treeNodeExport49 = new TreeNodeExport("COMPONENT_KEYCOUNTER", "", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport49);
			// Eleven component fields follow, COMPONENT_KEY through COMPONENT_MARK, all flagged as
			// multi-line and all with an empty value.
			TreeNodeExport treeNodeExport50 = new TreeNodeExport("COMPONENT_KEY", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport50);
			TreeNodeExport treeNodeExport51 = new TreeNodeExport("COMPONENT_FUNCTION", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport51);
			TreeNodeExport treeNodeExport52 = new TreeNodeExport("COMPONENT_INSTALLATION", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport52);
			TreeNodeExport treeNodeExport53 = new TreeNodeExport("COMPONENT_FUNCTIONPLACE", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport53);
			TreeNodeExport treeNodeExport54 = new TreeNodeExport("COMPONENT_TECHNICAL", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport54);
			TreeNodeExport treeNodeExport55 = new TreeNodeExport("COMPONENT_ENGRAVED", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport55);
			TreeNodeExport treeNodeExport56 = new TreeNodeExport("COMPONENT_SYMBOL", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport56);
			TreeNodeExport treeNodeExport57 = new TreeNodeExport("COMPONENT_LEVEL", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport57);
			TreeNodeExport treeNodeExport58 = new TreeNodeExport("COMPONENT_ROOM", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport58);
			TreeNodeExport treeNodeExport59 = new TreeNodeExport("COMPONENT_SEGMENT", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport59);
			TreeNodeExport treeNodeExport60 = new TreeNodeExport("COMPONENT_MARK", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport60);
			// KEY_COMPONENT, KEY_COMPONENT_LABEL and KEY_COMPONENT_++ close the component group
			// without the flag. The "++" is part of the literal key string.
			TreeNodeExport treeNodeExport61 = new TreeNodeExport("KEY_COMPONENT", "", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport61);
			TreeNodeExport treeNodeExport62 = new TreeNodeExport("KEY_COMPONENT_LABEL", "", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport62);
			TreeNodeExport treeNodeExport63 = new TreeNodeExport("KEY_COMPONENT_++", "", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport63);
			// Datapoint group, laid out like the component group: a counter, then flagged fields,
			// then unflagged KEY_ entries and, after them, the VDI entries.
			TreeNodeExport treeNodeExport64 = new TreeNodeExport("DATAPOINT_KEYCOUNTER", "", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport64);
			// Fourteen datapoint fields, from DATAPOINT_KEY to DATAPOINT_MARK, carry the
			// multi-line flag. This is the longest flagged run in the template.
			TreeNodeExport treeNodeExport65 = new TreeNodeExport("DATAPOINT_KEY", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport65);
			TreeNodeExport treeNodeExport66 = new TreeNodeExport("DATAPOINT_TYPE", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport66);
			TreeNodeExport treeNodeExport67 = new TreeNodeExport("DATAPOINT_COMMUNICATION", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport67);
			TreeNodeExport treeNodeExport68 = new TreeNodeExport("DATAPOINT_FUNCTION", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport68);
			TreeNodeExport treeNodeExport69 = new TreeNodeExport("DATAPOINT_FUNCTIONSHORT", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport69);
			TreeNodeExport treeNodeExport70 = new TreeNodeExport("DATAPOINT_FUNCTIONLONG", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport70);
			TreeNodeExport treeNodeExport71 = new TreeNodeExport("DATAPOINT_LVB", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport71);
			TreeNodeExport treeNodeExport72 = new TreeNodeExport("DATAPOINT_SIGNAL", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport72);
			TreeNodeExport treeNodeExport73 = new TreeNodeExport("DATAPOINT_FUNCTION_SOURCE", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport73);
			TreeNodeExport treeNodeExport74 = new TreeNodeExport("DATAPOINT_FUNCTION_NAME", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport74);
			TreeNodeExport treeNodeExport75 = new TreeNodeExport("DATAPOINT_FUNCTION_NOTE", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport75);
			TreeNodeExport treeNodeExport76 = new TreeNodeExport("DATAPOINT_NOTE", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport76);
			TreeNodeExport treeNodeExport77 = new TreeNodeExport("DATAPOINT_COMMENT", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport77);
			TreeNodeExport treeNodeExport78 = new TreeNodeExport("DATAPOINT_MARK", "", "CellValue", treeNodeExport5, isMultipleLinesPossible: true);
			treeNodeExport5.Children.Add(treeNodeExport78);
			// KEY_DATAPOINT and KEY_DATAPOINT_LABEL stay empty. Of the three closing KEY_ entries,
			// only the third gets a letter.
			TreeNodeExport treeNodeExport79 = new TreeNodeExport("KEY_DATAPOINT", "", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport79);
			TreeNodeExport treeNodeExport80 = new TreeNodeExport("KEY_DATAPOINT_LABEL", "", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport80);
			// KEY_DATAPOINT_++ takes column letter "C". The other filled letters are "B" for
			// KEY_SYSTEM_NAME, "A" for DATAPOINT_VDI_WARNING, "BB" for DATAPOINT_VDI_NOTE and D
			// through BA for the numbered VDI entries. Together the filled letters in the Row
			// branch cover A through BB, 54 columns, with no letter used twice.
			TreeNodeExport treeNodeExport81 = new TreeNodeExport("KEY_DATAPOINT_++", "C", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport81);
			// From here to the end of the method, every Row child is given a letter; none of the
			// VDI nodes sets the multi-line flag.
			TreeNodeExport treeNodeExport82 = new TreeNodeExport("DATAPOINT_VDI_WARNING", "A", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport82);
			// DATAPOINT_VDI_NOTE is given "BB", the column right after "BA", the last numbered VDI
			// entry. It is added before the numbered block, though, so the order of nodes in
			// Children does not follow column order here. WARNING (A) and NOTE (BB) both come
			// before the block that starts at D.
			TreeNodeExport treeNodeExport83 = new TreeNodeExport("DATAPOINT_VDI_NOTE", "BB", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport83);
			// Numbered VDI entries start at "D" and take consecutive letters. The eight groups
			// have 5, 5, 6, 5, 8, 13, 4 and 4 entries, which makes 50 entries. That matches the 50
			// letters from D (column 4) to BA (column 53). Keeping the run unbroken after
			// inserting or removing an entry would mean shifting every letter that follows it.
			TreeNodeExport treeNodeExport84 = new TreeNodeExport("DATAPOINT_VDI_1_1", "D", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport84);
			TreeNodeExport treeNodeExport85 = new TreeNodeExport("DATAPOINT_VDI_1_2", "E", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport85);
			TreeNodeExport treeNodeExport86 = new TreeNodeExport("DATAPOINT_VDI_1_3", "F", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport86);
			TreeNodeExport treeNodeExport87 = new TreeNodeExport("DATAPOINT_VDI_1_4", "G", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport87);
			TreeNodeExport treeNodeExport88 = new TreeNodeExport("DATAPOINT_VDI_1_5", "H", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport88);
			TreeNodeExport treeNodeExport89 = new TreeNodeExport("DATAPOINT_VDI_2_1", "I", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport89);
			TreeNodeExport treeNodeExport90 = new TreeNodeExport("DATAPOINT_VDI_2_2", "J", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport90);
			TreeNodeExport treeNodeExport91 = new TreeNodeExport("DATAPOINT_VDI_2_3", "K", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport91);
			TreeNodeExport treeNodeExport92 = new TreeNodeExport("DATAPOINT_VDI_2_4", "L", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport92);
			TreeNodeExport treeNodeExport93 = new TreeNodeExport("DATAPOINT_VDI_2_5", "M", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport93);
			// Group 3 has six entries, VDI_3_1 to VDI_3_6, running from N to S.
			TreeNodeExport treeNodeExport94 = new TreeNodeExport("DATAPOINT_VDI_3_1", "N", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport94);
			TreeNodeExport treeNodeExport95 = new TreeNodeExport("DATAPOINT_VDI_3_2", "O", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport95);
			TreeNodeExport treeNodeExport96 = new TreeNodeExport("DATAPOINT_VDI_3_3", "P", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport96);
			TreeNodeExport treeNodeExport97 = new TreeNodeExport("DATAPOINT_VDI_3_4", "Q", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport97);
			TreeNodeExport treeNodeExport98 = new TreeNodeExport("DATAPOINT_VDI_3_5", "R", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport98);
			TreeNodeExport treeNodeExport99 = new TreeNodeExport("DATAPOINT_VDI_3_6", "S", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport99);
			TreeNodeExport treeNodeExport100 = new TreeNodeExport("DATAPOINT_VDI_4_1", "T", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport100);
			TreeNodeExport treeNodeExport101 = new TreeNodeExport("DATAPOINT_VDI_4_2", "U", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport101);
			TreeNodeExport treeNodeExport102 = new TreeNodeExport("DATAPOINT_VDI_4_3", "V", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport102);
			TreeNodeExport treeNodeExport103 = new TreeNodeExport("DATAPOINT_VDI_4_4", "W", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport103);
			TreeNodeExport treeNodeExport104 = new TreeNodeExport("DATAPOINT_VDI_4_5", "X", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport104);
			TreeNodeExport treeNodeExport105 = new TreeNodeExport("DATAPOINT_VDI_5_1", "Y", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport105);
			TreeNodeExport treeNodeExport106 = new TreeNodeExport("DATAPOINT_VDI_5_2", "Z", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport106);
			// Past "Z" (column 26) the letters go to two characters, as in spreadsheet column
			// naming. AA is column 27, and the run continues to AF (column 32) for VDI_5_8.
			TreeNodeExport treeNodeExport107 = new TreeNodeExport("DATAPOINT_VDI_5_3", "AA", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport107);
			TreeNodeExport treeNodeExport108 = new TreeNodeExport("DATAPOINT_VDI_5_4", "AB", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport108);
			TreeNodeExport treeNodeExport109 = new TreeNodeExport("DATAPOINT_VDI_5_5", "AC", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport109);
			TreeNodeExport treeNodeExport110 = new TreeNodeExport("DATAPOINT_VDI_5_6", "AD", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport110);
			TreeNodeExport treeNodeExport111 = new TreeNodeExport("DATAPOINT_VDI_5_7", "AE", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport111);
			TreeNodeExport treeNodeExport112 = new TreeNodeExport("DATAPOINT_VDI_5_8", "AF", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport112);
			// Group 6 is the largest, with thirteen entries from AG (column 33) to AS (column 45).
			TreeNodeExport treeNodeExport113 = new TreeNodeExport("DATAPOINT_VDI_6_1", "AG", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport113);
			TreeNodeExport treeNodeExport114 = new TreeNodeExport("DATAPOINT_VDI_6_2", "AH", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport114);
			TreeNodeExport treeNodeExport115 = new TreeNodeExport("DATAPOINT_VDI_6_3", "AI", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport115);
			TreeNodeExport treeNodeExport116 = new TreeNodeExport("DATAPOINT_VDI_6_4", "AJ", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport116);
			TreeNodeExport treeNodeExport117 = new TreeNodeExport("DATAPOINT_VDI_6_5", "AK", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport117);
			TreeNodeExport treeNodeExport118 = new TreeNodeExport("DATAPOINT_VDI_6_6", "AL", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport118);
			TreeNodeExport treeNodeExport119 = new TreeNodeExport("DATAPOINT_VDI_6_7", "AM", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport119);
			TreeNodeExport treeNodeExport120 = new TreeNodeExport("DATAPOINT_VDI_6_8", "AN", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport120);
			TreeNodeExport treeNodeExport121 = new TreeNodeExport("DATAPOINT_VDI_6_9", "AO", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport121);
			TreeNodeExport treeNodeExport122 = new TreeNodeExport("DATAPOINT_VDI_6_10", "AP", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport122);
			TreeNodeExport treeNodeExport123 = new TreeNodeExport("DATAPOINT_VDI_6_11", "AQ", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport123);
			TreeNodeExport treeNodeExport124 = new TreeNodeExport("DATAPOINT_VDI_6_12", "AR", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport124);
			TreeNodeExport treeNodeExport125 = new TreeNodeExport("DATAPOINT_VDI_6_13", "AS", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport125);
			// Group 7 takes AT to AW, four consecutive letters.
			TreeNodeExport treeNodeExport126 = new TreeNodeExport("DATAPOINT_VDI_7_1", "AT", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport126);
			TreeNodeExport treeNodeExport127 = new TreeNodeExport("DATAPOINT_VDI_7_2", "AU", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport127);
			TreeNodeExport treeNodeExport128 = new TreeNodeExport("DATAPOINT_VDI_7_3", "AV", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport128);
			TreeNodeExport treeNodeExport129 = new TreeNodeExport("DATAPOINT_VDI_7_4", "AW", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport129);
			// The last group, VDI_8_1 to VDI_8_4, takes AX, AY, AZ and BA. BA is column 53, since
			// 2 × 26 + 1 = 53, which leaves BB (54) for the VDI note above.
			TreeNodeExport treeNodeExport130 = new TreeNodeExport("DATAPOINT_VDI_8_1", "AX", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport130);
			TreeNodeExport treeNodeExport131 = new TreeNodeExport("DATAPOINT_VDI_8_2", "AY", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport131);
			TreeNodeExport treeNodeExport132 = new TreeNodeExport("DATAPOINT_VDI_8_3", "AZ", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport132);
			TreeNodeExport treeNodeExport133 = new TreeNodeExport("DATAPOINT_VDI_8_4", "BA", "CellValue", treeNodeExport5);
			treeNodeExport5.Children.Add(treeNodeExport133);
			// The root is appended only after all 133 nodes are linked to their parents. Within
			// this handler, TreeExport therefore never holds the root without its finished
			// subtree.
			TreeExport.Add(treeNodeExport);
		}
	}
}
