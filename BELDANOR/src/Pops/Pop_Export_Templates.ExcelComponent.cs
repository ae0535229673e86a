/*
 * Builds, when a button is clicked, a fixed template tree of TreeNodeExport nodes for a component
 * list and appends its root to the window's TreeExport collection. The handler creates each node
 * with a name, a value, a kind string ("ExcelComponent", "File", "Sheet", "System", "Row",
 * "CellSystem", "CellValue" or "SubRow"), a parent and a boolean flag, then adds it to that
 * parent's Children. The finished tree has 194 nodes. The root has four children: File, Sheet,
 * System and Row 3. Row 3 nests five SubRow groups, so the deepest path is root, Row, SubRow,
 * cell. The root joins TreeExport only after every descendant is attached.
 */
using System.ComponentModel;
using System.IO;
using System.Windows;
using static BELDANOR.Pops.Pop_Export_Templates;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaktionslogik für Pop_Export_Templates.xaml
    /// </summary>
    public partial class Pop_Export_Templates : MahApps.Metro.Controls.MetroWindow, INotifyPropertyChanged
    {
        #region events
        /// <summary>
        /// Click handler that ignores sender and e and always builds the same tree from literals,
        /// plus two strings fetched through if_languageConverter. There is no loop, configuration
        /// or input: every node is one constructor call followed by one Children.Add. The handler
        /// reads no state other than the converter and writes only to TreeExport. Changing the
        /// template therefore means editing, adding or removing these pairs by hand, keeping the
        /// parent argument and the collection the node is added to in agreement.
        /// </summary>
        private void Btn_ExcelComponent_Click(object sender, RoutedEventArgs e)
        {
            // The root is the only node built with a null parent, which marks it as the top of
            // this tree. Its name and kind are both "ExcelComponent". Its value is whatever the
            // converter returns for the key "LANG.IC.ComponentList", so the root's displayed text
            // can change with the language setting while its name stays fixed. Like every node
            // here except eighteen Row 3 cells, it is created with the flag false.
            TreeNodeExport treeNode_ExcelComponent_XXX_ = new TreeNodeExport("ExcelComponent", if_languageConverter.ConvertInCode("LANG.IC.ComponentList"), "ExcelComponent", null, false);
            // The pattern used throughout starts here. A node is constructed with its parent as
            // the fourth argument, and the next line adds it to that same parent's Children. Both
            // halves are written out for every node. If one is dropped or points elsewhere, the
            // parent reference and the Children membership disagree. The File node's value is the
            // fixed text "XY.xlsx" and does not go through the converter.
            TreeNodeExport treeNode_File_XXX__ExcelComponent = new TreeNodeExport("File", "XY.xlsx", "File", treeNode_ExcelComponent_XXX_ , false);
                // The order of the Add calls decides the order of each Children list. The root
                // therefore lists File, Sheet, System and Row 3 in that sequence. Moving a
                // construct/Add pair changes where that node appears relative to its siblings.
                treeNode_ExcelComponent_XXX_.Children.Add(treeNode_File_XXX__ExcelComponent);
            // Sheet is the second of the two nodes whose value comes from the language converter,
            // here with the key "LANG.IC.Sheet1". It hangs directly under the root and has no
            // children of its own.
            TreeNodeExport treeNode_Sheet_XXX__ExcelComponent = new TreeNodeExport("Sheet", if_languageConverter.ConvertInCode("LANG.IC.Sheet1"), "Sheet", treeNode_ExcelComponent_XXX_ , false);
                treeNode_ExcelComponent_XXX_.Children.Add(treeNode_Sheet_XXX__ExcelComponent);
            // System groups the nodes of kind "CellSystem". Its own value is an empty string. It
            // receives 27 children: eight KEY_ entries, then R1 through R19. Every node added
            // below until the Row 3 cells start uses this node both as the constructor parent and
            // as the collection it is added to.
            TreeNodeExport treeNode_System__XXX__ExcelComponent = new TreeNodeExport("System", "", "System", treeNode_ExcelComponent_XXX_ , false);
                treeNode_ExcelComponent_XXX_.Children.Add(treeNode_System__XXX__ExcelComponent);
            // Row 3 takes the text "3" as its value, the only node in the tree with a numeric
            // value. It collects 33 direct "CellValue" children followed by five "SubRow" groups,
            // 38 children in all. Those groups carry the deeper entries for datapoints, wires,
            // interfaces, articles and additional articles.
            TreeNodeExport treeNode_Row_3__ExcelComponent = new TreeNodeExport("Row", "3", "Row", treeNode_ExcelComponent_XXX_ , false);
                treeNode_ExcelComponent_XXX_.Children.Add(treeNode_Row_3__ExcelComponent);
            // This is the only System child with a non-empty value ("A1"). The other 26 System
            // entries are empty. The name KEY_ASP_NAME appears again under Row 3 with kind
            // "CellValue", so names are unique only among siblings, not across the tree. A node is
            // identified only by its name together with its parent or kind.
            TreeNodeExport treeNode_KEY_ASP_NAME_A1_System_XXX_ = new TreeNodeExport("KEY_ASP_NAME", "A1", "CellSystem", treeNode_System__XXX__ExcelComponent , false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_KEY_ASP_NAME_A1_System_XXX_);
            // The next seven System entries repeat the names of the first eight Row 3 cells in the
            // same order. Here they carry kind "CellSystem", empty values and flag false, and all
            // hang under System rather than under Row 3.
            TreeNodeExport treeNode_KEY_ASP_DESCRIPTION__System_XXX_ = new TreeNodeExport("KEY_ASP_DESCRIPTION", "", "CellSystem", treeNode_System__XXX__ExcelComponent , false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_KEY_ASP_DESCRIPTION__System_XXX_);
            TreeNodeExport treeNode_KEY_PROPERTY__System_XXX_ = new TreeNodeExport("KEY_PROPERTY", "", "CellSystem", treeNode_System__XXX__ExcelComponent , false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_KEY_PROPERTY__System_XXX_);
            TreeNodeExport treeNode_KEY_BUILDING__System_XXX_ = new TreeNodeExport("KEY_BUILDING", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_KEY_BUILDING__System_XXX_);
            TreeNodeExport treeNode_KEY_ASP__System_XXX_ = new TreeNodeExport("KEY_ASP", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_KEY_ASP__System_XXX_);
            TreeNodeExport treeNode_KEY_CPU__System_XXX_ = new TreeNodeExport("KEY_CPU", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_KEY_CPU__System_XXX_);
            TreeNodeExport treeNode_KEY_INSTALLATION__System_XXX_ = new TreeNodeExport("KEY_INSTALLATION", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_KEY_INSTALLATION__System_XXX_);
            // KEY_ASPISP_GENERATED is the eighth and last named KEY_ entry under System. After it,
            // the numbered R entries begin.
            TreeNodeExport treeNode_KEY_ASPISP_GENERATED__System_XXX_ = new TreeNodeExport("KEY_ASPISP_GENERATED", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_KEY_ASPISP_GENERATED__System_XXX_);
            // R1 starts a run of nineteen System entries, R1 to R19, all of kind "CellSystem",
            // each with an empty value and flag false. Their number is fixed by these lines rather
            // than computed, so a twentieth entry needs another construct/Add pair after R19.
            TreeNodeExport treeNode_R1__System_XXX_ = new TreeNodeExport("R1", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R1__System_XXX_);
            TreeNodeExport treeNode_R2__System_XXX_ = new TreeNodeExport("R2", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R2__System_XXX_);
            TreeNodeExport treeNode_R3__System_XXX_ = new TreeNodeExport("R3", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R3__System_XXX_);
            TreeNodeExport treeNode_R4__System_XXX_ = new TreeNodeExport("R4", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R4__System_XXX_);
            TreeNodeExport treeNode_R5__System_XXX_ = new TreeNodeExport("R5", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R5__System_XXX_);
            TreeNodeExport treeNode_R6__System_XXX_ = new TreeNodeExport("R6", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R6__System_XXX_);
            TreeNodeExport treeNode_R7__System_XXX_ = new TreeNodeExport("R7", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R7__System_XXX_);
            TreeNodeExport treeNode_R8__System_XXX_ = new TreeNodeExport("R8", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R8__System_XXX_);
            TreeNodeExport treeNode_R9__System_XXX_ = new TreeNodeExport("R9", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R9__System_XXX_);
            // The R entries are added in numeric order, so R10 follows R9 in Children. A consumer
            // that keeps the Children order does not see the text order that would put R10 before
            // R2.
            TreeNodeExport treeNode_R10__System_XXX_ = new TreeNodeExport("R10", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R10__System_XXX_);
            TreeNodeExport treeNode_R11__System_XXX_ = new TreeNodeExport("R11", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R11__System_XXX_);
            TreeNodeExport treeNode_R12__System_XXX_ = new TreeNodeExport("R12", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R12__System_XXX_);
            TreeNodeExport treeNode_R13__System_XXX_ = new TreeNodeExport("R13", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R13__System_XXX_);
            TreeNodeExport treeNode_R14__System_XXX_ = new TreeNodeExport("R14", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R14__System_XXX_);
            TreeNodeExport treeNode_R15__System_XXX_ = new TreeNodeExport("R15", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R15__System_XXX_);
            TreeNodeExport treeNode_R16__System_XXX_ = new TreeNodeExport("R16", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R16__System_XXX_);
            TreeNodeExport treeNode_R17__System_XXX_ = new TreeNodeExport("R17", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R17__System_XXX_);
            TreeNodeExport treeNode_R18__System_XXX_ = new TreeNodeExport("R18", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R18__System_XXX_);
            // R19 is the last child added to System, bringing its count to 27. From here on, the
            // cell nodes attach to Row 3.
            TreeNodeExport treeNode_R19__System_XXX_ = new TreeNodeExport("R19", "", "CellSystem", treeNode_System__XXX__ExcelComponent, false);
                treeNode_System__XXX__ExcelComponent.Children.Add(treeNode_R19__System_XXX_);
            // Row 3's cells start with the same eight KEY_ names that opened the System list, in
            // the same order. These instances are separate objects of kind "CellValue" with empty
            // values and flag false. Editing one list leaves the other unchanged.
            TreeNodeExport treeNode_KEY_ASP_NAME__Row_3_XXX_ = new TreeNodeExport("KEY_ASP_NAME", "", "CellValue", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_ASP_NAME__Row_3_XXX_);
            TreeNodeExport treeNode_KEY_ASP_DESCRIPTION__Row_3_XXX_ = new TreeNodeExport("KEY_ASP_DESCRIPTION", "", "CellValue", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_ASP_DESCRIPTION__Row_3_XXX_);
            TreeNodeExport treeNode_KEY_PROPERTY__Row_3_XXX_ = new TreeNodeExport("KEY_PROPERTY", "", "CellValue", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_PROPERTY__Row_3_XXX_);
            TreeNodeExport treeNode_KEY_BUILDING__Row_3_XXX_ = new TreeNodeExport("KEY_BUILDING", "", "CellValue", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_BUILDING__Row_3_XXX_);
            TreeNodeExport treeNode_KEY_ASP__Row_3_XXX_ = new TreeNodeExport("KEY_ASP", "", "CellValue", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_ASP__Row_3_XXX_);
            TreeNodeExport treeNode_KEY_CPU__Row_3_XXX_ = new TreeNodeExport("KEY_CPU", "", "CellValue", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_CPU__Row_3_XXX_);
            TreeNodeExport treeNode_KEY_INSTALLATION__Row_3_XXX_ = new TreeNodeExport("KEY_INSTALLATION", "", "CellValue", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_INSTALLATION__Row_3_XXX_);
            // KEY_ASPISP_GENERATED closes the group of eight shared names. The next six Row 3
            // cells are the first nodes in the tree created with the flag set to true.
            TreeNodeExport treeNode_KEY_ASPISP_GENERATED__Row_3_XXX_ = new TreeNodeExport("KEY_ASPISP_GENERATED", "", "CellValue", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_ASPISP_GENERATED__Row_3_XXX_);
            // This starts the first of the runs with flag true: six KEY_SYSTEM_ and related cells.
            // KEY_SYSTEM_NAME is also the only Row 3 cell with a non-empty value, "B". Every other
            // Row 3 cell and every SubRow entry has an empty value.
            TreeNodeExport treeNode_KEY_SYSTEM_NAME_B_Row_3_XXX_ = new TreeNodeExport("KEY_SYSTEM_NAME", "B", "CellValue", treeNode_Row_3__ExcelComponent, true);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_SYSTEM_NAME_B_Row_3_XXX_);
            // Still in the flag-true run. Like all cells after KEY_SYSTEM_NAME, this one has an
            // empty value.
            TreeNodeExport treeNode_KEY_SYSTEM_DESCRIPTION__Row_3_XXX_ = new TreeNodeExport("KEY_SYSTEM_DESCRIPTION", "", "CellValue", treeNode_Row_3__ExcelComponent, true);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_SYSTEM_DESCRIPTION__Row_3_XXX_);
            TreeNodeExport treeNode_KEY_ASSEMBLY__Row_3_XXX_ = new TreeNodeExport("KEY_ASSEMBLY", "", "CellValue", treeNode_Row_3__ExcelComponent, true);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_ASSEMBLY__Row_3_XXX_);
            TreeNodeExport treeNode_KEY_SYSTEM__Row_3_XXX_ = new TreeNodeExport("KEY_SYSTEM", "", "CellValue", treeNode_Row_3__ExcelComponent, true);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_SYSTEM__Row_3_XXX_);
            TreeNodeExport treeNode_KEY_TYP__Row_3_XXX_ = new TreeNodeExport("KEY_TYP", "", "CellValue", treeNode_Row_3__ExcelComponent, true);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_TYP__Row_3_XXX_);
            // KEY_SYSTEM_GENERATED ends the six-node run with flag true. The page cells that
            // follow switch back to false.
            TreeNodeExport treeNode_KEY_SYSTEM_GENERATED__Row_3_XXX_ = new TreeNodeExport("KEY_SYSTEM_GENERATED", "", "CellValue", treeNode_Row_3__ExcelComponent, true);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_SYSTEM_GENERATED__Row_3_XXX_);
            // The two KEY_PAGE_ cells return to flag false. Across the tree, the flag is true for
            // exactly 18 nodes, and all of them are direct "CellValue" children of Row 3.
            TreeNodeExport treeNode_KEY_PAGE_NAME__Row_3_XXX_ = new TreeNodeExport("KEY_PAGE_NAME", "", "CellValue", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_PAGE_NAME__Row_3_XXX_);
            TreeNodeExport treeNode_KEY_PAGE_DESCRIPTION__Row_3_XXX_ = new TreeNodeExport("KEY_PAGE_DESCRIPTION", "", "CellValue", treeNode_Row_3__ExcelComponent, false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_PAGE_DESCRIPTION__Row_3_XXX_);
            // Among the COMPONENT_ cells, COMPONENT_KEYCOUNTER is added with flag false even
            // though the eleven COMPONENT_ cells right after it are true. Moving a cell within
            // this block does not move its flag, because the flag is a literal in each call.
            TreeNodeExport treeNode_COMPONENT_KEYCOUNTER__Row_3_XXX_ = new TreeNodeExport("COMPONENT_KEYCOUNTER", "", "CellValue", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_COMPONENT_KEYCOUNTER__Row_3_XXX_);
            // COMPONENT_KEY opens the longest run with flag true, eleven consecutive cells through
            // COMPONENT_MARK. Together with the six KEY_SYSTEM cells and COMPONENT_BUSDEVICE, this
            // gives the 18 true flags in the tree.
            TreeNodeExport treeNode_COMPONENT_KEY__Row_3_XXX_ = new TreeNodeExport("COMPONENT_KEY", "", "CellValue", treeNode_Row_3__ExcelComponent, true);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_COMPONENT_KEY__Row_3_XXX_);
            TreeNodeExport treeNode_COMPONENT_FUNCTION__Row_3_XXX_ = new TreeNodeExport("COMPONENT_FUNCTION", "", "CellValue", treeNode_Row_3__ExcelComponent, true);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_COMPONENT_FUNCTION__Row_3_XXX_);
            TreeNodeExport treeNode_COMPONENT_INSTALLATION__Row_3_XXX_ = new TreeNodeExport("COMPONENT_INSTALLATION", "", "CellValue", treeNode_Row_3__ExcelComponent, true);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_COMPONENT_INSTALLATION__Row_3_XXX_);
            TreeNodeExport treeNode_COMPONENT_FUNCTIONPLACE__Row_3_XXX_ = new TreeNodeExport("COMPONENT_FUNCTIONPLACE", "", "CellValue", treeNode_Row_3__ExcelComponent, true);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_COMPONENT_FUNCTIONPLACE__Row_3_XXX_);
            TreeNodeExport treeNode_COMPONENT_TECHNICAL__Row_3_XXX_ = new TreeNodeExport("COMPONENT_TECHNICAL", "", "CellValue", treeNode_Row_3__ExcelComponent, true);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_COMPONENT_TECHNICAL__Row_3_XXX_);
            TreeNodeExport treeNode_COMPONENT_ENGRAVED__Row_3_XXX_ = new TreeNodeExport("COMPONENT_ENGRAVED", "", "CellValue", treeNode_Row_3__ExcelComponent, true);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_COMPONENT_ENGRAVED__Row_3_XXX_);
            TreeNodeExport treeNode_COMPONENT_SYMBOL__Row_3_XXX_ = new TreeNodeExport("COMPONENT_SYMBOL", "", "CellValue", treeNode_Row_3__ExcelComponent, true);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_COMPONENT_SYMBOL__Row_3_XXX_);
            TreeNodeExport treeNode_COMPONENT_LEVEL__Row_3_XXX_ = new TreeNodeExport("COMPONENT_LEVEL", "", "CellValue", treeNode_Row_3__ExcelComponent, true);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_COMPONENT_LEVEL__Row_3_XXX_);
            TreeNodeExport treeNode_COMPONENT_ROOM__Row_3_XXX_ = new TreeNodeExport("COMPONENT_ROOM", "", "CellValue", treeNode_Row_3__ExcelComponent, true);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_COMPONENT_ROOM__Row_3_XXX_);
            TreeNodeExport treeNode_COMPONENT_SEGMENT__Row_3_XXX_ = new TreeNodeExport("COMPONENT_SEGMENT", "", "CellValue", treeNode_Row_3__ExcelComponent, true);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_COMPONENT_SEGMENT__Row_3_XXX_);
            // COMPONENT_MARK ends the eleven-cell true run. The three KEY_COMPONENT cells that
            // follow use false again.
            TreeNodeExport treeNode_COMPONENT_MARK__Row_3_XXX_ = new TreeNodeExport("COMPONENT_MARK", "", "CellValue", treeNode_Row_3__ExcelComponent, true);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_COMPONENT_MARK__Row_3_XXX_);
            // KEY_COMPONENT, KEY_COMPONENT_LABEL and "KEY_COMPONENT_++" form a trio of flag-false
            // cells. The Datapoints group repeats the same pattern later as KEY_DATAPOINT,
            // KEY_DATAPOINT_LABEL and "KEY_DATAPOINT_++".
            TreeNodeExport treeNode_KEY_COMPONENT__Row_3_XXX_ = new TreeNodeExport("KEY_COMPONENT", "", "CellValue", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_COMPONENT__Row_3_XXX_);
            TreeNodeExport treeNode_KEY_COMPONENT_LABEL__Row_3_XXX_ = new TreeNodeExport("KEY_COMPONENT_LABEL", "", "CellValue", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_COMPONENT_LABEL__Row_3_XXX_);
            // The node name keeps the literal characters "++". Only the C# variable holding it
            // replaces them with underscores, because identifiers cannot contain them. Code that
            // matches on names has to use the string exactly as written here.
            TreeNodeExport treeNode_KEY_COMPONENT_____Row_3_XXX_ = new TreeNodeExport("KEY_COMPONENT_++", "", "CellValue", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_KEY_COMPONENT_____Row_3_XXX_);
            // COMPONENT_BUSDEVICE is the only flag-true cell outside the two longer runs. The cell
            // right after it, COMPONENT_BUSADDRESS, is false.
            TreeNodeExport treeNode_COMPONENT_BUSDEVICE__Row_3_XXX_ = new TreeNodeExport("COMPONENT_BUSDEVICE", "", "CellValue", treeNode_Row_3__ExcelComponent, true);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_COMPONENT_BUSDEVICE__Row_3_XXX_);
            // COMPONENT_BUSADDRESS is the 33rd and last "CellValue" child of Row 3. All five
            // SubRow groups are added after it, so in Row 3's Children every plain cell comes
            // before every group.
            TreeNodeExport treeNode_COMPONENT_BUSADDRESS__Row_3_XXX_ = new TreeNodeExport("COMPONENT_BUSADDRESS", "", "CellValue", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_COMPONENT_BUSADDRESS__Row_3_XXX_);
            // Datapoints is the first SubRow. It is a child of Row 3, and its 23 entries are
            // parented to it, not to Row 3. That one extra level gives the tree its maximum depth
            // of four.
            TreeNodeExport treeNode_Datapoints__Row_3_XXX_ = new TreeNodeExport("Datapoints", "", "SubRow", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_Datapoints__Row_3_XXX_);
            // Datapoints, Wires and Interfaces each start with a *_KEYCOUNTER entry. Articles and
            // AdditionalArticles have none, so code that expects a counter as a group's first
            // child does not hold for those two groups.
            TreeNodeExport treeNode_DATAPOINT_KEYCOUNTER_Datapoints_XXX_ = new TreeNodeExport("DATAPOINT_KEYCOUNTER", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_DATAPOINT_KEYCOUNTER_Datapoints_XXX_);
            TreeNodeExport treeNode_DATAPOINT_KEY__Datapoints_XXX_ = new TreeNodeExport("DATAPOINT_KEY", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_DATAPOINT_KEY__Datapoints_XXX_);
            TreeNodeExport treeNode_DATAPOINT_TYPE__Datapoints_XXX_ = new TreeNodeExport("DATAPOINT_TYPE", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_DATAPOINT_TYPE__Datapoints_XXX_);
            TreeNodeExport treeNode_DATAPOINT_COMMUNICATION__Datapoints_XXX_ = new TreeNodeExport("DATAPOINT_COMMUNICATION", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_DATAPOINT_COMMUNICATION__Datapoints_XXX_);
            TreeNodeExport treeNode_DATAPOINT_FUNCTION__Datapoints_XXX_ = new TreeNodeExport("DATAPOINT_FUNCTION", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_DATAPOINT_FUNCTION__Datapoints_XXX_);
            TreeNodeExport treeNode_DATAPOINT_FUNCTIONSHORT__Datapoints_XXX_ = new TreeNodeExport("DATAPOINT_FUNCTIONSHORT", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_DATAPOINT_FUNCTIONSHORT__Datapoints_XXX_);
            TreeNodeExport treeNode_DATAPOINT_FUNCTIONLONG__Datapoints_XXX_ = new TreeNodeExport("DATAPOINT_FUNCTIONLONG", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_DATAPOINT_FUNCTIONLONG__Datapoints_XXX_);
            TreeNodeExport treeNode_DATAPOINT_LVB__Datapoints_XXX_ = new TreeNodeExport("DATAPOINT_LVB", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_DATAPOINT_LVB__Datapoints_XXX_);
            TreeNodeExport treeNode_DATAPOINT_SIGNAL__Datapoints_XXX_ = new TreeNodeExport("DATAPOINT_SIGNAL", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_DATAPOINT_SIGNAL__Datapoints_XXX_);
            TreeNodeExport treeNode_DATAPOINT_FUNCTION_SOURCE__Datapoints_XXX_ = new TreeNodeExport("DATAPOINT_FUNCTION_SOURCE", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_DATAPOINT_FUNCTION_SOURCE__Datapoints_XXX_);
            TreeNodeExport treeNode_DATAPOINT_FUNCTION_NAME__Datapoints_XXX_ = new TreeNodeExport("DATAPOINT_FUNCTION_NAME", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_DATAPOINT_FUNCTION_NAME__Datapoints_XXX_);
            TreeNodeExport treeNode_DATAPOINT_FUNCTION_NOTE__Datapoints_XXX_ = new TreeNodeExport("DATAPOINT_FUNCTION_NOTE", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_DATAPOINT_FUNCTION_NOTE__Datapoints_XXX_);
            TreeNodeExport treeNode_DATAPOINT_NOTE__Datapoints_XXX_ = new TreeNodeExport("DATAPOINT_NOTE", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_DATAPOINT_NOTE__Datapoints_XXX_);
            TreeNodeExport treeNode_DATAPOINT_COMMENT__Datapoints_XXX_ = new TreeNodeExport("DATAPOINT_COMMENT", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_DATAPOINT_COMMENT__Datapoints_XXX_);
            TreeNodeExport treeNode_DATAPOINT_MARK__Datapoints_XXX_ = new TreeNodeExport("DATAPOINT_MARK", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_DATAPOINT_MARK__Datapoints_XXX_);
            // The KEY_DATAPOINT trio mirrors the KEY_COMPONENT trio of Row 3, including the
            // literal "++" in the third name. Here all three are children of Datapoints.
            TreeNodeExport treeNode_KEY_DATAPOINT__Datapoints_XXX_ = new TreeNodeExport("KEY_DATAPOINT", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_KEY_DATAPOINT__Datapoints_XXX_);
            TreeNodeExport treeNode_KEY_DATAPOINT_LABEL_Datapoints_XXX_ = new TreeNodeExport("KEY_DATAPOINT_LABEL", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_KEY_DATAPOINT_LABEL_Datapoints_XXX_);
            TreeNodeExport treeNode_KEY_DATAPOINT_____Datapoints_XXX_ = new TreeNodeExport("KEY_DATAPOINT_++", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_KEY_DATAPOINT_____Datapoints_XXX_);
            // Five MODUL_ entries close the Datapoints group, giving it 23 children in all.
            // MODUL_IO_DESCRIPTION is the last node added to Datapoints.
            TreeNodeExport treeNode_MODUL_KEY__Datapoints_XXX_ = new TreeNodeExport("MODUL_KEY", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_MODUL_KEY__Datapoints_XXX_);
            TreeNodeExport treeNode_MODUL_TYPE__Datapoints_XXX_ = new TreeNodeExport("MODUL_TYPE", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_MODUL_TYPE__Datapoints_XXX_);
            TreeNodeExport treeNode_MODUL_CPU__Datapoints_XXX_ = new TreeNodeExport("MODUL_CPU", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_MODUL_CPU__Datapoints_XXX_);
            TreeNodeExport treeNode_MODUL_IO__Datapoints_XXX_ = new TreeNodeExport("MODUL_IO", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_MODUL_IO__Datapoints_XXX_);
            TreeNodeExport treeNode_MODUL_IO_DESCRIPTION__Datapoints_XXX_ = new TreeNodeExport("MODUL_IO_DESCRIPTION", "", "CellValue", treeNode_Datapoints__Row_3_XXX_ , false);
                treeNode_Datapoints__Row_3_XXX_.Children.Add(treeNode_MODUL_IO_DESCRIPTION__Datapoints_XXX_);
            // Wires is the second SubRow under Row 3. It follows Datapoints in Row 3's Children
            // because of the order of these Add calls, and it receives 17 children.
            TreeNodeExport treeNode_Wires__Row_3_XXX_ = new TreeNodeExport("Wires", "", "SubRow", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_Wires__Row_3_XXX_);
            TreeNodeExport treeNode_WIRE_KEYCOUNTER_Wires_XXX_ = new TreeNodeExport("WIRE_KEYCOUNTER", "", "CellValue", treeNode_Wires__Row_3_XXX_ , false);
                treeNode_Wires__Row_3_XXX_.Children.Add(treeNode_WIRE_KEYCOUNTER_Wires_XXX_);
            TreeNodeExport treeNode_WIRE_KEY__Wires_XXX_ = new TreeNodeExport("WIRE_KEY", "", "CellValue", treeNode_Wires__Row_3_XXX_ , false);
                treeNode_Wires__Row_3_XXX_.Children.Add(treeNode_WIRE_KEY__Wires_XXX_);
            TreeNodeExport treeNode_WIRE_FUNCTION__Wires_XXX_ = new TreeNodeExport("WIRE_FUNCTION", "", "CellValue", treeNode_Wires__Row_3_XXX_ , false);
                treeNode_Wires__Row_3_XXX_.Children.Add(treeNode_WIRE_FUNCTION__Wires_XXX_);
            TreeNodeExport treeNode_WIRE_TYPE__Wires_XXX_ = new TreeNodeExport("WIRE_TYPE", "", "CellValue", treeNode_Wires__Row_3_XXX_ , false);
                treeNode_Wires__Row_3_XXX_.Children.Add(treeNode_WIRE_TYPE__Wires_XXX_);
            TreeNodeExport treeNode_WIRE_GAUGE__Wires_XXX_ = new TreeNodeExport("WIRE_GAUGE", "", "CellValue", treeNode_Wires__Row_3_XXX_ , false);
                treeNode_Wires__Row_3_XXX_.Children.Add(treeNode_WIRE_GAUGE__Wires_XXX_);
            TreeNodeExport treeNode_WIRE_STARTPOINT__Wires_XXX_ = new TreeNodeExport("WIRE_STARTPOINT", "", "CellValue", treeNode_Wires__Row_3_XXX_ , false);
                treeNode_Wires__Row_3_XXX_.Children.Add(treeNode_WIRE_STARTPOINT__Wires_XXX_);
            TreeNodeExport treeNode_WIRE_CONSUMER__Wires_XXX_ = new TreeNodeExport("WIRE_CONSUMER", "", "CellValue", treeNode_Wires__Row_3_XXX_ , false);
                treeNode_Wires__Row_3_XXX_.Children.Add(treeNode_WIRE_CONSUMER__Wires_XXX_);
            TreeNodeExport treeNode_WIRE_VOLTAGE__Wires_XXX_ = new TreeNodeExport("WIRE_VOLTAGE", "", "CellValue", treeNode_Wires__Row_3_XXX_ , false);
                treeNode_Wires__Row_3_XXX_.Children.Add(treeNode_WIRE_VOLTAGE__Wires_XXX_);
            TreeNodeExport treeNode_WIRE_CURRENT__Wires_XXX_ = new TreeNodeExport("WIRE_CURRENT", "", "CellValue", treeNode_Wires__Row_3_XXX_ , false);
                treeNode_Wires__Row_3_XXX_.Children.Add(treeNode_WIRE_CURRENT__Wires_XXX_);
            TreeNodeExport treeNode_WIRE_POWER__Wires_XXX_ = new TreeNodeExport("WIRE_POWER", "", "CellValue", treeNode_Wires__Row_3_XXX_ , false);
                treeNode_Wires__Row_3_XXX_.Children.Add(treeNode_WIRE_POWER__Wires_XXX_);
            TreeNodeExport treeNode_WIRE_DISTANCE__Wires_XXX_ = new TreeNodeExport("WIRE_DISTANCE", "", "CellValue", treeNode_Wires__Row_3_XXX_ , false);
                treeNode_Wires__Row_3_XXX_.Children.Add(treeNode_WIRE_DISTANCE__Wires_XXX_);
            TreeNodeExport treeNode_WIRE_MARK__Wires_XXX_ = new TreeNodeExport("WIRE_MARK", "", "CellValue", treeNode_Wires__Row_3_XXX_ , false);
                treeNode_Wires__Row_3_XXX_.Children.Add(treeNode_WIRE_MARK__Wires_XXX_);
            TreeNodeExport treeNode_WIRE_CONNECTIONPOINTS__Wires_XXX_ = new TreeNodeExport("WIRE_CONNECTIONPOINTS", "", "CellValue", treeNode_Wires__Row_3_XXX_ , false);
                treeNode_Wires__Row_3_XXX_.Children.Add(treeNode_WIRE_CONNECTIONPOINTS__Wires_XXX_);
            TreeNodeExport treeNode_WIRE_NOTE__Wires_XXX_ = new TreeNodeExport("WIRE_NOTE", "", "CellValue", treeNode_Wires__Row_3_XXX_ , false);
                treeNode_Wires__Row_3_XXX_.Children.Add(treeNode_WIRE_NOTE__Wires_XXX_);
            TreeNodeExport treeNode_WIRE_COMMENT__Wires_XXX_ = new TreeNodeExport("WIRE_COMMENT", "", "CellValue", treeNode_Wires__Row_3_XXX_ , false);
                treeNode_Wires__Row_3_XXX_.Children.Add(treeNode_WIRE_COMMENT__Wires_XXX_);
            // Unlike components and datapoints, Wires has a single KEY_WIRE entry with no LABEL or
            // "++" companions. WIRE_TYPE_GAUGE comes after the key entry rather than before it.
            TreeNodeExport treeNode_KEY_WIRE__Wires_XXX_ = new TreeNodeExport("KEY_WIRE", "", "CellValue", treeNode_Wires__Row_3_XXX_ , false);
                treeNode_Wires__Row_3_XXX_.Children.Add(treeNode_KEY_WIRE__Wires_XXX_);
            TreeNodeExport treeNode_WIRE_TYPE_GAUGE__Wires_XXX_ = new TreeNodeExport("WIRE_TYPE_GAUGE", "", "CellValue", treeNode_Wires__Row_3_XXX_ , false);
                treeNode_Wires__Row_3_XXX_.Children.Add(treeNode_WIRE_TYPE_GAUGE__Wires_XXX_);
            // Interfaces is the third SubRow and receives 16 entries, from INTERFACE_KEYCOUNTER to
            // KEY_INTERFACE. Each is parented to this group node.
            TreeNodeExport treeNode_Interfaces__Row_3_XXX_ = new TreeNodeExport("Interfaces", "", "SubRow", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_Interfaces__Row_3_XXX_);
            TreeNodeExport treeNode_INTERFACE_KEYCOUNTER_Interfaces_XXX_ = new TreeNodeExport("INTERFACE_KEYCOUNTER", "", "CellValue", treeNode_Interfaces__Row_3_XXX_ , false);
                treeNode_Interfaces__Row_3_XXX_.Children.Add(treeNode_INTERFACE_KEYCOUNTER_Interfaces_XXX_);
            TreeNodeExport treeNode_INTERFACE_KEY__Interfaces_XXX_ = new TreeNodeExport("INTERFACE_KEY", "", "CellValue", treeNode_Interfaces__Row_3_XXX_ , false);
                treeNode_Interfaces__Row_3_XXX_.Children.Add(treeNode_INTERFACE_KEY__Interfaces_XXX_);
            TreeNodeExport treeNode_INTERFACE_TYPE__Interfaces_XXX_ = new TreeNodeExport("INTERFACE_TYPE", "", "CellValue", treeNode_Interfaces__Row_3_XXX_ , false);
                treeNode_Interfaces__Row_3_XXX_.Children.Add(treeNode_INTERFACE_TYPE__Interfaces_XXX_);
            TreeNodeExport treeNode_INTERFACE_ALIAS__Interfaces_XXX_ = new TreeNodeExport("INTERFACE_ALIAS", "", "CellValue", treeNode_Interfaces__Row_3_XXX_ , false);
                treeNode_Interfaces__Row_3_XXX_.Children.Add(treeNode_INTERFACE_ALIAS__Interfaces_XXX_);
            TreeNodeExport treeNode_INTERFACE_GROUP__Interfaces_XXX_ = new TreeNodeExport("INTERFACE_GROUP", "", "CellValue", treeNode_Interfaces__Row_3_XXX_ , false);
                treeNode_Interfaces__Row_3_XXX_.Children.Add(treeNode_INTERFACE_GROUP__Interfaces_XXX_);
            TreeNodeExport treeNode_INTERFACE_PROTOCOL__Interfaces_XXX_ = new TreeNodeExport("INTERFACE_PROTOCOL", "", "CellValue", treeNode_Interfaces__Row_3_XXX_ , false);
                treeNode_Interfaces__Row_3_XXX_.Children.Add(treeNode_INTERFACE_PROTOCOL__Interfaces_XXX_);
            TreeNodeExport treeNode_INTERFACE_ADDRESS__Interfaces_XXX_ = new TreeNodeExport("INTERFACE_ADDRESS", "", "CellValue", treeNode_Interfaces__Row_3_XXX_ , false);
                treeNode_Interfaces__Row_3_XXX_.Children.Add(treeNode_INTERFACE_ADDRESS__Interfaces_XXX_);
            TreeNodeExport treeNode_INTERFACE_HARDWAREADDRESS__Interfaces_XXX_ = new TreeNodeExport("INTERFACE_HARDWAREADDRESS", "", "CellValue", treeNode_Interfaces__Row_3_XXX_ , false);
                treeNode_Interfaces__Row_3_XXX_.Children.Add(treeNode_INTERFACE_HARDWAREADDRESS__Interfaces_XXX_);
            TreeNodeExport treeNode_INTERFACE_PORTS__Interfaces_XXX_ = new TreeNodeExport("INTERFACE_PORTS", "", "CellValue", treeNode_Interfaces__Row_3_XXX_ , false);
                treeNode_Interfaces__Row_3_XXX_.Children.Add(treeNode_INTERFACE_PORTS__Interfaces_XXX_);
            TreeNodeExport treeNode_INTERFACE_TAG__Interfaces_XXX_ = new TreeNodeExport("INTERFACE_TAG", "", "CellValue", treeNode_Interfaces__Row_3_XXX_ , false);
                treeNode_Interfaces__Row_3_XXX_.Children.Add(treeNode_INTERFACE_TAG__Interfaces_XXX_);
            TreeNodeExport treeNode_INTERFACE_OPTIONS__Interfaces_XXX_ = new TreeNodeExport("INTERFACE_OPTIONS", "", "CellValue", treeNode_Interfaces__Row_3_XXX_ , false);
                treeNode_Interfaces__Row_3_XXX_.Children.Add(treeNode_INTERFACE_OPTIONS__Interfaces_XXX_);
            TreeNodeExport treeNode_INTERFACE_LOGIN__Interfaces_XXX_ = new TreeNodeExport("INTERFACE_LOGIN", "", "CellValue", treeNode_Interfaces__Row_3_XXX_ , false);
                treeNode_Interfaces__Row_3_XXX_.Children.Add(treeNode_INTERFACE_LOGIN__Interfaces_XXX_);
            TreeNodeExport treeNode_INTERFACE_MARK__Interfaces_XXX_ = new TreeNodeExport("INTERFACE_MARK", "", "CellValue", treeNode_Interfaces__Row_3_XXX_ , false);
                treeNode_Interfaces__Row_3_XXX_.Children.Add(treeNode_INTERFACE_MARK__Interfaces_XXX_);
            TreeNodeExport treeNode_INTERFACE_NOTE__Interfaces_XXX_ = new TreeNodeExport("INTERFACE_NOTE", "", "CellValue", treeNode_Interfaces__Row_3_XXX_ , false);
                treeNode_Interfaces__Row_3_XXX_.Children.Add(treeNode_INTERFACE_NOTE__Interfaces_XXX_);
            TreeNodeExport treeNode_INTERFACE_COMMENT__Interfaces_XXX_ = new TreeNodeExport("INTERFACE_COMMENT", "", "CellValue", treeNode_Interfaces__Row_3_XXX_ , false);
                treeNode_Interfaces__Row_3_XXX_.Children.Add(treeNode_INTERFACE_COMMENT__Interfaces_XXX_);
            // KEY_INTERFACE is the last Interfaces entry. As in Wires, a single KEY_ entry ends
            // the group without LABEL or "++" companions.
            TreeNodeExport treeNode_KEY_INTERFACE__Interfaces_XXX_ = new TreeNodeExport("KEY_INTERFACE", "", "CellValue", treeNode_Interfaces__Row_3_XXX_ , false);
                treeNode_Interfaces__Row_3_XXX_.Children.Add(treeNode_KEY_INTERFACE__Interfaces_XXX_);
            // Articles is the fourth SubRow. It holds 34 entries: eighteen named ARTICLE_ fields,
            // ARTICLE_FX1 to ARTICLE_FX15, and ARTICLE_SOURCE. There is no KEYCOUNTER or KEY_
            // entry.
            TreeNodeExport treeNode_Articles__Row_3_XXX_ = new TreeNodeExport("Articles", "", "SubRow", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_Articles__Row_3_XXX_);
            TreeNodeExport treeNode_ARTICLE_NAME__Articles_XXX_ = new TreeNodeExport("ARTICLE_NAME", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_NAME__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_DESCRIPTION__Articles_XXX_ = new TreeNodeExport("ARTICLE_DESCRIPTION", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_DESCRIPTION__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_GROUP__Articles_XXX_ = new TreeNodeExport("ARTICLE_GROUP", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_GROUP__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_ONSITE__Articles_XXX_ = new TreeNodeExport("ARTICLE_ONSITE", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_ONSITE__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_QUANTITY__Articles_XXX_ = new TreeNodeExport("ARTICLE_QUANTITY", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_QUANTITY__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_UNIT__Articles_XXX_ = new TreeNodeExport("ARTICLE_UNIT", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_UNIT__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_MANUFACTURER_LONG__Articles_XXX_ = new TreeNodeExport("ARTICLE_MANUFACTURER_LONG", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_MANUFACTURER_LONG__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_MANUFACTURER_SHORT__Articles_XXX_ = new TreeNodeExport("ARTICLE_MANUFACTURER_SHORT", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_MANUFACTURER_SHORT__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_ORDERNUMBER__Articles_XXX_ = new TreeNodeExport("ARTICLE_ORDERNUMBER", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_ORDERNUMBER__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_EAN__Articles_XXX_ = new TreeNodeExport("ARTICLE_EAN", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_EAN__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_SUPPLIER__Articles_XXX_ = new TreeNodeExport("ARTICLE_SUPPLIER", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_SUPPLIER__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_TENDER_TYPE__Articles_XXX_ = new TreeNodeExport("ARTICLE_TENDER_TYPE", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_TENDER_TYPE__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_TENDER_GROUP__Articles_XXX_ = new TreeNodeExport("ARTICLE_TENDER_GROUP", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_TENDER_GROUP__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_TENDER_SHORT__Articles_XXX_ = new TreeNodeExport("ARTICLE_TENDER_SHORT", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_TENDER_SHORT__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_TENDER_LONG__Articles_XXX_ = new TreeNodeExport("ARTICLE_TENDER_LONG", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_TENDER_LONG__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_COMMENT__Articles_XXX_ = new TreeNodeExport("ARTICLE_COMMENT", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_COMMENT__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_NOTE__Articles_XXX_ = new TreeNodeExport("ARTICLE_NOTE", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_NOTE__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_MARK__Articles_XXX_ = new TreeNodeExport("ARTICLE_MARK", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_MARK__Articles_XXX_);
            // ARTICLE_FX1 starts fifteen numbered entries, added in numeric order up to
            // ARTICLE_FX15. As with R1 to R19, the count is fixed by the number of pairs written
            // here.
            TreeNodeExport treeNode_ARTICLE_FX1__Articles_XXX_ = new TreeNodeExport("ARTICLE_FX1", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX1__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX2__Articles_XXX_ = new TreeNodeExport("ARTICLE_FX2", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX2__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX3__Articles_XXX_ = new TreeNodeExport("ARTICLE_FX3", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX3__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX4__Articles_XXX_ = new TreeNodeExport("ARTICLE_FX4", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX4__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX5__Articles_XXX_ = new TreeNodeExport("ARTICLE_FX5", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX5__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX6__Articles_XXX_ = new TreeNodeExport("ARTICLE_FX6", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX6__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX7__Articles_XXX_ = new TreeNodeExport("ARTICLE_FX7", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX7__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX8__Articles_XXX_ = new TreeNodeExport("ARTICLE_FX8", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX8__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX9__Articles_XXX_ = new TreeNodeExport("ARTICLE_FX9", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX9__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX10__Articles_XXX_ = new TreeNodeExport("ARTICLE_FX10", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX10__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX11__Articles_XXX_ = new TreeNodeExport("ARTICLE_FX11", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX11__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX12__Articles_XXX_ = new TreeNodeExport("ARTICLE_FX12", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX12__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX13__Articles_XXX_ = new TreeNodeExport("ARTICLE_FX13", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX13__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX14__Articles_XXX_ = new TreeNodeExport("ARTICLE_FX14", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX14__Articles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX15__Articles_XXX_ = new TreeNodeExport("ARTICLE_FX15", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX15__Articles_XXX_);
            // ARTICLE_SOURCE is the 34th and last child of Articles. The next group repeats this
            // whole list under a different parent.
            TreeNodeExport treeNode_ARTICLE_SOURCE__Articles_XXX_ = new TreeNodeExport("ARTICLE_SOURCE", "", "CellValue", treeNode_Articles__Row_3_XXX_ , false);
                treeNode_Articles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_SOURCE__Articles_XXX_);
            // AdditionalArticles, the fifth and last SubRow, receives the same 34 names in the
            // same order as Articles. They are new node instances parented to this group, so an
            // entry added to or removed from one group must be repeated by hand in the other for
            // the two to stay alike.
            TreeNodeExport treeNode_AdditionalArticles__Row_3_XXX_ = new TreeNodeExport("AdditionalArticles", "", "SubRow", treeNode_Row_3__ExcelComponent , false);
                treeNode_Row_3__ExcelComponent.Children.Add(treeNode_AdditionalArticles__Row_3_XXX_);
            TreeNodeExport treeNode_ARTICLE_NAME_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_NAME", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_NAME_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_DESCRIPTION_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_DESCRIPTION", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_DESCRIPTION_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_GROUP_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_GROUP", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_GROUP_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_ONSITE_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_ONSITE", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_ONSITE_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_QUANTITY_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_QUANTITY", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_QUANTITY_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_UNIT_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_UNIT", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_UNIT_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_MANUFACTURER_LONG_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_MANUFACTURER_LONG", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_MANUFACTURER_LONG_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_MANUFACTURER_SHORT_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_MANUFACTURER_SHORT", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_MANUFACTURER_SHORT_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_ORDERNUMBER_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_ORDERNUMBER", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_ORDERNUMBER_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_EAN_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_EAN", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_EAN_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_SUPPLIER_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_SUPPLIER", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_SUPPLIER_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_TENDER_TYPE_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_TENDER_TYPE", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_TENDER_TYPE_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_TENDER_GROUP_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_TENDER_GROUP", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_TENDER_GROUP_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_TENDER_SHORT_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_TENDER_SHORT", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_TENDER_SHORT_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_TENDER_LONG_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_TENDER_LONG", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_TENDER_LONG_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_COMMENT_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_COMMENT", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_COMMENT_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_NOTE_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_NOTE", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_NOTE_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_MARK_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_MARK", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_MARK_AdditionalArticles_XXX_);
            // The FX entries repeat here under AdditionalArticles, each a separate node from its
            // namesake under Articles.
            TreeNodeExport treeNode_ARTICLE_FX1_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_FX1", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX1_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX2_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_FX2", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX2_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX3_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_FX3", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX3_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX4_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_FX4", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX4_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX5_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_FX5", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX5_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX6_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_FX6", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX6_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX7_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_FX7", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX7_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX8_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_FX8", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX8_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX9_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_FX9", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX9_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX10_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_FX10", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX10_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX11_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_FX11", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX11_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX12_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_FX12", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX12_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX13_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_FX13", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX13_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX14_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_FX14", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX14_AdditionalArticles_XXX_);
            TreeNodeExport treeNode_ARTICLE_FX15_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_FX15", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_FX15_AdditionalArticles_XXX_);
            // ARTICLE_SOURCE is the last node built. At this point Row 3 holds 38 children, and
            // the whole tree under the root holds 193 nodes.
            TreeNodeExport treeNode_ARTICLE_SOURCE_AdditionalArticles_XXX_ = new TreeNodeExport("ARTICLE_SOURCE", "", "CellValue", treeNode_AdditionalArticles__Row_3_XXX_ , false);
                treeNode_AdditionalArticles__Row_3_XXX_.Children.Add(treeNode_ARTICLE_SOURCE_AdditionalArticles_XXX_);
            // The root is added to TreeExport only after every descendant is attached, so
            // TreeExport never receives a partly built tree from this handler. Nothing here checks
            // TreeExport for an earlier root, so each click appends another complete 194-node
            // tree.
            TreeExport.Add(treeNode_ExcelComponent_XXX_);
        }
        #endregion
    }
}
