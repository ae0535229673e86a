/*
 * Two click handlers each build a preset Excel export template as a tree of TreeNodeExport nodes
 * and append its root to TreeExport. Both trees share one skeleton: a root with File, Sheet,
 * System and Row children, where System holds CellSystem nodes and Row holds CellValue and
 * CellSpecial nodes keyed by field names. The article template also adds a Filter node between
 * Sheet and System. The datapoint template fills Row with DATAPOINT_ fields and the article
 * template with ARTICLE_ fields, each with its own trailing special cells. Nothing carries over
 * between calls, so every click builds a fresh tree and appends it, and repeated clicks append
 * repeated templates.
 */
using BELDANOR.Converters;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace BELDANOR.Pops {
    public partial class Pop_Export_Templates {
        /// <summary>
        /// Builds the datapoint list template: 27 CellSystem nodes under System, and 49 CellValue
        /// plus 3 CellSpecial nodes under Row. Every node is assembled in local variables, and the
        /// root joins TreeExport only as the final step, so the subtree is complete before it is
        /// added. The sender and event arguments are not read, so the result is the same however
        /// the handler is raised.
        /// </summary>
        private void Btn_ExcelDatapoint_Click(object sender, RoutedEventArgs e) {
            // The root has a null parent, which makes it the top of this tree. Its label comes
            // from if_languageConverter.ConvertInCode with a LANG.IC key rather than a fixed
            // string, so the text shown is whatever that converter returns. The container nodes
            // (root, System, Row) all pass false as the fifth argument.
            TreeNodeExport item = new TreeNodeExport("ExcelDatapoint", if_languageConverter.ConvertInCode("LANG.IC.DatapointList"), "ExcelDatapoint", null, false);

            // Each child receives its parent in the constructor and is then added to that parent's
            // Children. Keep the two steps paired when adding a node. File is preset to the
            // literal XY.xlsx and, like Sheet, omits the fifth argument, so both take whatever the
            // constructor does without it.
            TreeNodeExport file = new TreeNodeExport("File", "XY.xlsx", "File", item);
            item.Children.Add(file);

            // The sheet's default name is looked up through the same converter, with a different
            // key from the root label.
            TreeNodeExport sheet = new TreeNodeExport("Sheet", if_languageConverter.ConvertInCode("LANG.IC.Sheet1"), "Sheet", item);
            item.Children.Add(sheet);

            // System starts with an empty value; everything it carries is in the CellSystem
            // children attached below.
            TreeNodeExport system = new TreeNodeExport("System", "", "System", item, false);
            item.Children.Add(system);

            // Row is preset to the string "3". Like every value in this tree, it is stored as
            // text, not as a number.
            TreeNodeExport row = new TreeNodeExport("Row", "3", "Row", item, false);
            item.Children.Add(row);

            // The System block holds eight KEY_ fields followed by R1 to R19, 27 cells in all.
            // Only KEY_ASP_NAME is preset, to A1 in Excel cell notation, and every other System
            // cell starts empty. All of them omit the fifth argument.
            TreeNodeExport sys_c1 = new TreeNodeExport("KEY_ASP_NAME", "A1", "CellSystem", system);
            system.Children.Add(sys_c1);
            TreeNodeExport sys_c2 = new TreeNodeExport("KEY_ASP_DESCRIPTION", "", "CellSystem", system);
            system.Children.Add(sys_c2);
            TreeNodeExport sys_c3 = new TreeNodeExport("KEY_PROPERTY", "", "CellSystem", system);
            system.Children.Add(sys_c3);
            TreeNodeExport sys_c4 = new TreeNodeExport("KEY_BUILDING", "", "CellSystem", system);
            system.Children.Add(sys_c4);
            TreeNodeExport sys_c5 = new TreeNodeExport("KEY_ASP", "", "CellSystem", system);
            system.Children.Add(sys_c5);
            TreeNodeExport sys_c6 = new TreeNodeExport("KEY_CPU", "", "CellSystem", system);
            system.Children.Add(sys_c6);
            TreeNodeExport sys_c7 = new TreeNodeExport("KEY_INSTALLATION", "", "CellSystem", system);
            system.Children.Add(sys_c7);
            TreeNodeExport sys_c8 = new TreeNodeExport("KEY_ASPISP_GENERATED", "", "CellSystem", system);
            system.Children.Add(sys_c8);
            // R1 to R19 continue the System list in order. The local names (sys_c9, then sys_c16_1
            // and onward) only label the variables; the node each one holds is defined entirely by
            // its constructor arguments.
            TreeNodeExport sys_c9 = new TreeNodeExport("R1", "", "CellSystem", system);
            system.Children.Add(sys_c9);
            TreeNodeExport sys_c10 = new TreeNodeExport("R2", "", "CellSystem", system);
            system.Children.Add(sys_c10);
            TreeNodeExport sys_c11 = new TreeNodeExport("R3", "", "CellSystem", system);
            system.Children.Add(sys_c11);
            TreeNodeExport sys_c12 = new TreeNodeExport("R4", "", "CellSystem", system);
            system.Children.Add(sys_c12);
            TreeNodeExport sys_c13 = new TreeNodeExport("R5", "", "CellSystem", system);
            system.Children.Add(sys_c13);
            TreeNodeExport sys_c14 = new TreeNodeExport("R6", "", "CellSystem", system);
            system.Children.Add(sys_c14);
            TreeNodeExport sys_c15 = new TreeNodeExport("R7", "", "CellSystem", system);
            system.Children.Add(sys_c15);
            TreeNodeExport sys_c16 = new TreeNodeExport("R8", "", "CellSystem", system);
            system.Children.Add(sys_c16);
            TreeNodeExport sys_c16_1 = new TreeNodeExport("R9", "", "CellSystem", system);
            system.Children.Add(sys_c16_1);
            TreeNodeExport sys_c16_2 = new TreeNodeExport("R10", "", "CellSystem", system);
            system.Children.Add(sys_c16_2);
            TreeNodeExport sys_c16_3 = new TreeNodeExport("R11", "", "CellSystem", system);
            system.Children.Add(sys_c16_3);
            TreeNodeExport sys_c16_4 = new TreeNodeExport("R12", "", "CellSystem", system);
            system.Children.Add(sys_c16_4);
            TreeNodeExport sys_c16_5 = new TreeNodeExport("R13", "", "CellSystem", system);
            system.Children.Add(sys_c16_5);
            TreeNodeExport sys_c16_6 = new TreeNodeExport("R14", "", "CellSystem", system);
            system.Children.Add(sys_c16_6);
            TreeNodeExport sys_c16_7 = new TreeNodeExport("R15", "", "CellSystem", system);
            system.Children.Add(sys_c16_7);
            TreeNodeExport sys_c16_8 = new TreeNodeExport("R16", "", "CellSystem", system);
            system.Children.Add(sys_c16_8);
            TreeNodeExport sys_c16_9 = new TreeNodeExport("R17", "", "CellSystem", system);
            system.Children.Add(sys_c16_9);
            TreeNodeExport sys_c16_10 = new TreeNodeExport("R18", "", "CellSystem", system);
            system.Children.Add(sys_c16_10);
            TreeNodeExport sys_c16_11 = new TreeNodeExport("R19", "", "CellSystem", system);
            system.Children.Add(sys_c16_11);

            // The Row cells begin with the same eight KEY_ names used under System, but typed
            // CellValue instead of CellSystem. A field name can therefore appear in both blocks,
            // and the type and parent tell the two copies apart.
            TreeNodeExport c1 = new TreeNodeExport("KEY_ASP_NAME", "", "CellValue", row);
            row.Children.Add(c1);
            TreeNodeExport c2 = new TreeNodeExport("KEY_ASP_DESCRIPTION", "", "CellValue", row);
            row.Children.Add(c2);
            TreeNodeExport c3 = new TreeNodeExport("KEY_PROPERTY", "", "CellValue", row);
            row.Children.Add(c3);
            TreeNodeExport c4 = new TreeNodeExport("KEY_BUILDING", "", "CellValue", row);
            row.Children.Add(c4);
            TreeNodeExport c5 = new TreeNodeExport("KEY_ASP", "", "CellValue", row);
            row.Children.Add(c5);
            TreeNodeExport c6 = new TreeNodeExport("KEY_CPU", "", "CellValue", row);
            row.Children.Add(c6);
            TreeNodeExport c7 = new TreeNodeExport("KEY_INSTALLATION", "", "CellValue", row);
            row.Children.Add(c7);
            TreeNodeExport c8 = new TreeNodeExport("KEY_ASPISP_GENERATED", "", "CellValue", row);
            row.Children.Add(c8);

            // This system-level group of six fields is the first to pass true as the fifth
            // argument. KEY_SYSTEM_NAME is the only preset Row cell in this template, set to
            // column letter B. The local names skip c9, but that gap is only in the variable names
            // and has no effect on the tree.
            TreeNodeExport c10 = new TreeNodeExport("KEY_SYSTEM_NAME", "B", "CellValue", row,true);
            row.Children.Add(c10);
            TreeNodeExport c11 = new TreeNodeExport("KEY_SYSTEM_DESCRIPTION", "", "CellValue", row,true);
            row.Children.Add(c11);
            TreeNodeExport c12 = new TreeNodeExport("KEY_ASSEMBLY", "", "CellValue", row,true);
            row.Children.Add(c12);
            TreeNodeExport c13 = new TreeNodeExport("KEY_SYSTEM", "", "CellValue", row,true);
            row.Children.Add(c13);
            TreeNodeExport c14 = new TreeNodeExport("KEY_TYP", "", "CellValue", row,true);
            row.Children.Add(c14);
            TreeNodeExport c15 = new TreeNodeExport("KEY_SYSTEM_GENERATED", "", "CellValue", row,true);
            row.Children.Add(c15);

            // The two page fields fall back to the constructor's default for the fifth argument,
            // as the opening KEY_ cells do.
            TreeNodeExport c16 = new TreeNodeExport("KEY_PAGE_NAME", "", "CellValue", row);
            row.Children.Add(c16);
            TreeNodeExport c17 = new TreeNodeExport("KEY_PAGE_DESCRIPTION", "", "CellValue", row);
            row.Children.Add(c17);

            // The component block opens with COMPONENT_KEYCOUNTER, which omits the flag. The
            // eleven COMPONENT_ fields from COMPONENT_KEY to COMPONENT_MARK all pass true.
            TreeNodeExport c18 = new TreeNodeExport("COMPONENT_KEYCOUNTER", "", "CellValue", row);
            row.Children.Add(c18);
            TreeNodeExport c19 = new TreeNodeExport("COMPONENT_KEY", "", "CellValue", row,true);
            row.Children.Add(c19);
            TreeNodeExport c20 = new TreeNodeExport("COMPONENT_FUNCTION", "", "CellValue", row,true);
            row.Children.Add(c20);
            TreeNodeExport c21 = new TreeNodeExport("COMPONENT_INSTALLATION", "", "CellValue", row,true);
            row.Children.Add(c21);
            TreeNodeExport c22 = new TreeNodeExport("COMPONENT_FUNCTIONPLACE", "", "CellValue", row,true);
            row.Children.Add(c22);
            TreeNodeExport c23 = new TreeNodeExport("COMPONENT_TECHNICAL", "", "CellValue", row,true);
            row.Children.Add(c23);
            TreeNodeExport c24 = new TreeNodeExport("COMPONENT_ENGRAVED", "", "CellValue", row,true);
            row.Children.Add(c24);
            TreeNodeExport c25 = new TreeNodeExport("COMPONENT_SYMBOL", "", "CellValue", row,true);
            row.Children.Add(c25);
            TreeNodeExport c26 = new TreeNodeExport("COMPONENT_LEVEL", "", "CellValue", row,true);
            row.Children.Add(c26);
            TreeNodeExport c27 = new TreeNodeExport("COMPONENT_ROOM", "", "CellValue", row,true);
            row.Children.Add(c27);
            TreeNodeExport c28 = new TreeNodeExport("COMPONENT_SEGMENT", "", "CellValue", row,true);
            row.Children.Add(c28);
            TreeNodeExport c29 = new TreeNodeExport("COMPONENT_MARK", "", "CellValue", row,true);
            row.Children.Add(c29);

            // KEY_COMPONENT, KEY_COMPONENT_LABEL and KEY_COMPONENT_++ follow without the flag. The
            // ++ is a literal part of the key string, so any code matching these names has to
            // compare the full string.
            TreeNodeExport c30 = new TreeNodeExport("KEY_COMPONENT", "", "CellValue", row);
            row.Children.Add(c30);
            TreeNodeExport c31 = new TreeNodeExport("KEY_COMPONENT_LABEL", "", "CellValue", row);
            row.Children.Add(c31);
            TreeNodeExport c32 = new TreeNodeExport("KEY_COMPONENT_++", "", "CellValue", row);
            row.Children.Add(c32);

            // The datapoint block follows the same shape as the component block.
            // DATAPOINT_KEYCOUNTER omits the flag, and the fourteen fields from DATAPOINT_KEY to
            // DATAPOINT_MARK pass true. This block, together with the KEY_DATAPOINT trio and the
            // specials below, is what separates this template from the article one.
            TreeNodeExport c33 = new TreeNodeExport("DATAPOINT_KEYCOUNTER", "", "CellValue", row);
            row.Children.Add(c33);
            TreeNodeExport c34 = new TreeNodeExport("DATAPOINT_KEY", "", "CellValue", row,true);
            row.Children.Add(c34);
            TreeNodeExport c35 = new TreeNodeExport("DATAPOINT_TYPE", "", "CellValue", row,true);
            row.Children.Add(c35);
            TreeNodeExport c36 = new TreeNodeExport("DATAPOINT_COMMUNICATION", "", "CellValue", row,true);
            row.Children.Add(c36);
            TreeNodeExport c37 = new TreeNodeExport("DATAPOINT_FUNCTION", "", "CellValue", row,true);
            row.Children.Add(c37);
            TreeNodeExport c38 = new TreeNodeExport("DATAPOINT_FUNCTIONSHORT", "", "CellValue", row,true);
            row.Children.Add(c38);
            TreeNodeExport c39 = new TreeNodeExport("DATAPOINT_FUNCTIONLONG", "", "CellValue", row,true);
            row.Children.Add(c39);
            TreeNodeExport c40 = new TreeNodeExport("DATAPOINT_LVB", "", "CellValue", row,true);
            row.Children.Add(c40);
            TreeNodeExport c41 = new TreeNodeExport("DATAPOINT_SIGNAL", "", "CellValue", row,true);
            row.Children.Add(c41);
            TreeNodeExport c42 = new TreeNodeExport("DATAPOINT_FUNCTION_SOURCE", "", "CellValue", row,true);
            row.Children.Add(c42);
            TreeNodeExport c43 = new TreeNodeExport("DATAPOINT_FUNCTION_NAME", "", "CellValue", row,true);
            row.Children.Add(c43);
            TreeNodeExport c44 = new TreeNodeExport("DATAPOINT_FUNCTION_NOTE", "", "CellValue", row,true);
            row.Children.Add(c44);
            TreeNodeExport c45 = new TreeNodeExport("DATAPOINT_NOTE", "", "CellValue", row,true);
            row.Children.Add(c45);
            TreeNodeExport c46 = new TreeNodeExport("DATAPOINT_COMMENT", "", "CellValue", row,true);
            row.Children.Add(c46);
            TreeNodeExport c47 = new TreeNodeExport("DATAPOINT_MARK", "", "CellValue", row,true);
            row.Children.Add(c47);

            // This trio mirrors KEY_COMPONENT, KEY_COMPONENT_LABEL and KEY_COMPONENT_++ for
            // datapoints, and it also omits the flag.
            TreeNodeExport c48 = new TreeNodeExport("KEY_DATAPOINT", "", "CellValue", row);
            row.Children.Add(c48);
            TreeNodeExport c49 = new TreeNodeExport("KEY_DATAPOINT_LABEL", "", "CellValue", row);
            row.Children.Add(c49);
            TreeNodeExport c50 = new TreeNodeExport("KEY_DATAPOINT_++", "", "CellValue", row);
            row.Children.Add(c50);

            // CellSpecial is a third cell type that appears only under Row, and always at the end
            // of the list. This template adds three SPECIAL_ARTICLE entries, all empty and without
            // the flag.
            TreeNodeExport c51 = new TreeNodeExport("SPECIAL_ARTICLE", "", "CellSpecial", row);
            row.Children.Add(c51);
            TreeNodeExport c52 = new TreeNodeExport("SPECIAL_ARTICLE_MAIN", "", "CellSpecial", row);
            row.Children.Add(c52);
            TreeNodeExport c53 = new TreeNodeExport("SPECIAL_ARTICLE_ADDITIONAL", "", "CellSpecial", row);
            row.Children.Add(c53);

            // The root is added only after every child is attached. No existing entry in
            // TreeExport is checked or replaced, so a second click appends a second, independent
            // tree with the same content.
            TreeExport.Add(item);
        }

        /// <summary>
        /// Builds the article list template on the same skeleton as the datapoint one, with an
        /// extra empty Filter node. It uses the identical 27 System cells and the same shared KEY_,
        /// page and component fields in Row. After those come 34 ARTICLE_ fields and three
        /// wire-related CellSpecial nodes, giving 65 CellValue and 3 CellSpecial Row children. The
        /// two methods repeat their shared parts line for line, so a change to a shared field has
        /// to be made in both to keep the templates alike.
        /// </summary>
        private void Btn_ExcelArticle_Click(object sender, RoutedEventArgs e) {
            // The root is typed ExcelArticle, and its label uses its own converter key. Otherwise
            // it matches the datapoint root: it has no parent and passes false.
            TreeNodeExport item = new TreeNodeExport("ExcelArticle", if_languageConverter.ConvertInCode("LANG.IC.ArticleList"), "ExcelArticle", null, false);

            TreeNodeExport file = new TreeNodeExport("File", "XY.xlsx", "File", item);
            item.Children.Add(file);

            TreeNodeExport sheet = new TreeNodeExport("Sheet", if_languageConverter.ConvertInCode("LANG.IC.Sheet1"), "Sheet", item);
            item.Children.Add(sheet);

            // Filter exists only in this template. It is created empty with the false flag and
            // receives no children here, so whatever fills it happens outside this method.
            TreeNodeExport filter = new TreeNodeExport("Filter", "", "Filter", item, false);
            item.Children.Add(filter);

            // System and Row come after Filter, so in this tree they are the fourth and fifth
            // direct children of the root rather than the third and fourth.
            TreeNodeExport system = new TreeNodeExport("System", "", "System", item, false);
            item.Children.Add(system);

            TreeNodeExport row = new TreeNodeExport("Row", "3", "Row", item, false);
            item.Children.Add(row);

            // These System cells match the datapoint template exactly, with KEY_ASP_NAME preset to
            // A1 and R1 to R19 following. Edit both lists together if the set of System fields
            // changes.
            TreeNodeExport sys_c1 = new TreeNodeExport("KEY_ASP_NAME", "A1", "CellSystem", system);
            system.Children.Add(sys_c1);
            TreeNodeExport sys_c2 = new TreeNodeExport("KEY_ASP_DESCRIPTION", "", "CellSystem", system);
            system.Children.Add(sys_c2);
            TreeNodeExport sys_c3 = new TreeNodeExport("KEY_PROPERTY", "", "CellSystem", system);
            system.Children.Add(sys_c3);
            TreeNodeExport sys_c4 = new TreeNodeExport("KEY_BUILDING", "", "CellSystem", system);
            system.Children.Add(sys_c4);
            TreeNodeExport sys_c5 = new TreeNodeExport("KEY_ASP", "", "CellSystem", system);
            system.Children.Add(sys_c5);
            TreeNodeExport sys_c6 = new TreeNodeExport("KEY_CPU", "", "CellSystem", system);
            system.Children.Add(sys_c6);
            TreeNodeExport sys_c7 = new TreeNodeExport("KEY_INSTALLATION", "", "CellSystem", system);
            system.Children.Add(sys_c7);
            TreeNodeExport sys_c8 = new TreeNodeExport("KEY_ASPISP_GENERATED", "", "CellSystem", system);
            system.Children.Add(sys_c8);
            TreeNodeExport sys_c9 = new TreeNodeExport("R1", "", "CellSystem", system);
            system.Children.Add(sys_c9);
            TreeNodeExport sys_c10 = new TreeNodeExport("R2", "", "CellSystem", system);
            system.Children.Add(sys_c10);
            TreeNodeExport sys_c11 = new TreeNodeExport("R3", "", "CellSystem", system);
            system.Children.Add(sys_c11);
            TreeNodeExport sys_c12 = new TreeNodeExport("R4", "", "CellSystem", system);
            system.Children.Add(sys_c12);
            TreeNodeExport sys_c13 = new TreeNodeExport("R5", "", "CellSystem", system);
            system.Children.Add(sys_c13);
            TreeNodeExport sys_c14 = new TreeNodeExport("R6", "", "CellSystem", system);
            system.Children.Add(sys_c14);
            TreeNodeExport sys_c15 = new TreeNodeExport("R7", "", "CellSystem", system);
            system.Children.Add(sys_c15);
            TreeNodeExport sys_c16 = new TreeNodeExport("R8", "", "CellSystem", system);
            system.Children.Add(sys_c16);
            TreeNodeExport sys_c16_1 = new TreeNodeExport("R9", "", "CellSystem", system);
            system.Children.Add(sys_c16_1);
            TreeNodeExport sys_c16_2 = new TreeNodeExport("R10", "", "CellSystem", system);
            system.Children.Add(sys_c16_2);
            TreeNodeExport sys_c16_3 = new TreeNodeExport("R11", "", "CellSystem", system);
            system.Children.Add(sys_c16_3);
            TreeNodeExport sys_c16_4 = new TreeNodeExport("R12", "", "CellSystem", system);
            system.Children.Add(sys_c16_4);
            TreeNodeExport sys_c16_5 = new TreeNodeExport("R13", "", "CellSystem", system);
            system.Children.Add(sys_c16_5);
            TreeNodeExport sys_c16_6 = new TreeNodeExport("R14", "", "CellSystem", system);
            system.Children.Add(sys_c16_6);
            TreeNodeExport sys_c16_7 = new TreeNodeExport("R15", "", "CellSystem", system);
            system.Children.Add(sys_c16_7);
            TreeNodeExport sys_c16_8 = new TreeNodeExport("R16", "", "CellSystem", system);
            system.Children.Add(sys_c16_8);
            TreeNodeExport sys_c16_9 = new TreeNodeExport("R17", "", "CellSystem", system);
            system.Children.Add(sys_c16_9);
            TreeNodeExport sys_c16_10 = new TreeNodeExport("R18", "", "CellSystem", system);
            system.Children.Add(sys_c16_10);
            TreeNodeExport sys_c16_11 = new TreeNodeExport("R19", "", "CellSystem", system);
            system.Children.Add(sys_c16_11);

            // The Row prefix is the same as in the datapoint template: eight KEY_ cells without
            // the flag.
            TreeNodeExport c1 = new TreeNodeExport("KEY_ASP_NAME", "", "CellValue", row);
            row.Children.Add(c1);
            TreeNodeExport c2 = new TreeNodeExport("KEY_ASP_DESCRIPTION", "", "CellValue", row);
            row.Children.Add(c2);
            TreeNodeExport c3 = new TreeNodeExport("KEY_PROPERTY", "", "CellValue", row);
            row.Children.Add(c3);
            TreeNodeExport c4 = new TreeNodeExport("KEY_BUILDING", "", "CellValue", row);
            row.Children.Add(c4);
            TreeNodeExport c5 = new TreeNodeExport("KEY_ASP", "", "CellValue", row);
            row.Children.Add(c5);
            TreeNodeExport c6 = new TreeNodeExport("KEY_CPU", "", "CellValue", row);
            row.Children.Add(c6);
            TreeNodeExport c7 = new TreeNodeExport("KEY_INSTALLATION", "", "CellValue", row);
            row.Children.Add(c7);
            TreeNodeExport c8 = new TreeNodeExport("KEY_ASPISP_GENERATED", "", "CellValue", row);
            row.Children.Add(c8);

            // The six system-level fields pass true, with KEY_SYSTEM_NAME preset to B as before.
            // Together with ARTICLE_NAME below, this gives the article template two preset Row
            // cells.
            TreeNodeExport c10 = new TreeNodeExport("KEY_SYSTEM_NAME", "B", "CellValue", row,true);
            row.Children.Add(c10);
            TreeNodeExport c11 = new TreeNodeExport("KEY_SYSTEM_DESCRIPTION", "", "CellValue", row,true);
            row.Children.Add(c11);
            TreeNodeExport c12 = new TreeNodeExport("KEY_ASSEMBLY", "", "CellValue", row,true);
            row.Children.Add(c12);
            TreeNodeExport c13 = new TreeNodeExport("KEY_SYSTEM", "", "CellValue", row,true);
            row.Children.Add(c13);
            TreeNodeExport c14 = new TreeNodeExport("KEY_TYP", "", "CellValue", row,true);
            row.Children.Add(c14);
            TreeNodeExport c15 = new TreeNodeExport("KEY_SYSTEM_GENERATED", "", "CellValue", row,true);
            row.Children.Add(c15);

            // The page and component groups that follow repeat the datapoint template's cells one
            // for one, including where the flag is passed and where it is left out.
            TreeNodeExport c16 = new TreeNodeExport("KEY_PAGE_NAME", "", "CellValue", row);
            row.Children.Add(c16);
            TreeNodeExport c17 = new TreeNodeExport("KEY_PAGE_DESCRIPTION", "", "CellValue", row);
            row.Children.Add(c17);

            TreeNodeExport c18 = new TreeNodeExport("COMPONENT_KEYCOUNTER", "", "CellValue", row);
            row.Children.Add(c18);
            TreeNodeExport c19 = new TreeNodeExport("COMPONENT_KEY", "", "CellValue", row,true);
            row.Children.Add(c19);
            TreeNodeExport c20 = new TreeNodeExport("COMPONENT_FUNCTION", "", "CellValue", row,true);
            row.Children.Add(c20);
            TreeNodeExport c21 = new TreeNodeExport("COMPONENT_INSTALLATION", "", "CellValue", row,true);
            row.Children.Add(c21);
            TreeNodeExport c22 = new TreeNodeExport("COMPONENT_FUNCTIONPLACE", "", "CellValue", row,true);
            row.Children.Add(c22);
            TreeNodeExport c23 = new TreeNodeExport("COMPONENT_TECHNICAL", "", "CellValue", row,true);
            row.Children.Add(c23);
            TreeNodeExport c24 = new TreeNodeExport("COMPONENT_ENGRAVED", "", "CellValue", row,true);
            row.Children.Add(c24);
            TreeNodeExport c25 = new TreeNodeExport("COMPONENT_SYMBOL", "", "CellValue", row,true);
            row.Children.Add(c25);
            TreeNodeExport c26 = new TreeNodeExport("COMPONENT_LEVEL", "", "CellValue", row,true);
            row.Children.Add(c26);
            TreeNodeExport c27 = new TreeNodeExport("COMPONENT_ROOM", "", "CellValue", row,true);
            row.Children.Add(c27);
            TreeNodeExport c28 = new TreeNodeExport("COMPONENT_SEGMENT", "", "CellValue", row,true);
            row.Children.Add(c28);
            TreeNodeExport c29 = new TreeNodeExport("COMPONENT_MARK", "", "CellValue", row,true);
            row.Children.Add(c29);

            TreeNodeExport c30 = new TreeNodeExport("KEY_COMPONENT", "", "CellValue", row);
            row.Children.Add(c30);
            TreeNodeExport c31 = new TreeNodeExport("KEY_COMPONENT_LABEL", "", "CellValue", row);
            row.Children.Add(c31);
            TreeNodeExport c32 = new TreeNodeExport("KEY_COMPONENT_++", "", "CellValue", row);
            row.Children.Add(c32);

            // The article block replaces the DATAPOINT_ cells. ARTICLE_NAME is preset to column
            // letter A, and every field from here to ARTICLE_MARK passes true except the two
            // tender text fields.
            TreeNodeExport c33 = new TreeNodeExport("ARTICLE_NAME", "A", "CellValue", row,true);
            row.Children.Add(c33);
            TreeNodeExport c34 = new TreeNodeExport("ARTICLE_DESCRIPTION", "", "CellValue", row,true);
            row.Children.Add(c34);
            TreeNodeExport c35 = new TreeNodeExport("ARTICLE_GROUP", "", "CellValue", row,true);
            row.Children.Add(c35);
            TreeNodeExport c36 = new TreeNodeExport("ARTICLE_ONSITE", "", "CellValue", row,true);
            row.Children.Add(c36);
            TreeNodeExport c37 = new TreeNodeExport("ARTICLE_QUANTITY", "", "CellValue", row,true);
            row.Children.Add(c37);
            TreeNodeExport c38 = new TreeNodeExport("ARTICLE_UNIT", "", "CellValue", row,true);
            row.Children.Add(c38);
            TreeNodeExport c39 = new TreeNodeExport("ARTICLE_MANUFACTURER_LONG", "", "CellValue", row,true);
            row.Children.Add(c39);
            TreeNodeExport c40 = new TreeNodeExport("ARTICLE_MANUFACTURER_SHORT", "", "CellValue", row,true);
            row.Children.Add(c40);
            TreeNodeExport c41 = new TreeNodeExport("ARTICLE_ORDERNUMBER", "", "CellValue", row,true);
            row.Children.Add(c41);
            TreeNodeExport c42 = new TreeNodeExport("ARTICLE_EAN", "", "CellValue", row,true);
            row.Children.Add(c42);
            TreeNodeExport c43 = new TreeNodeExport("ARTICLE_SUPPLIER", "", "CellValue", row,true);
            row.Children.Add(c43);
            TreeNodeExport c44 = new TreeNodeExport("ARTICLE_TENDER_TYPE", "", "CellValue", row,true);
            row.Children.Add(c44);
            TreeNodeExport c45 = new TreeNodeExport("ARTICLE_TENDER_GROUP", "", "CellValue", row,true);
            row.Children.Add(c45);
            // ARTICLE_TENDER_SHORT and ARTICLE_TENDER_LONG omit the fifth argument, unlike the
            // ARTICLE_ fields around them.
            TreeNodeExport c46 = new TreeNodeExport("ARTICLE_TENDER_SHORT", "", "CellValue", row);
            row.Children.Add(c46);
            TreeNodeExport c47 = new TreeNodeExport("ARTICLE_TENDER_LONG", "", "CellValue", row);
            row.Children.Add(c47);
            TreeNodeExport c48 = new TreeNodeExport("ARTICLE_COMMENT", "", "CellValue", row,true);
            row.Children.Add(c48);
            TreeNodeExport c49 = new TreeNodeExport("ARTICLE_NOTE", "", "CellValue", row,true);
            row.Children.Add(c49);
            TreeNodeExport c50 = new TreeNodeExport("ARTICLE_MARK", "", "CellValue", row,true);
            row.Children.Add(c50);

            // ARTICLE_FX1 to ARTICLE_FX15 are fifteen numbered cells, all empty and without the
            // flag. Their order here is their order in Row's children.
            TreeNodeExport c51 = new TreeNodeExport("ARTICLE_FX1", "", "CellValue", row);
            row.Children.Add(c51);
            TreeNodeExport c52 = new TreeNodeExport("ARTICLE_FX2", "", "CellValue", row);
            row.Children.Add(c52);
            TreeNodeExport c53 = new TreeNodeExport("ARTICLE_FX3", "", "CellValue", row);
            row.Children.Add(c53);
            TreeNodeExport c54 = new TreeNodeExport("ARTICLE_FX4", "", "CellValue", row);
            row.Children.Add(c54);
            TreeNodeExport c55 = new TreeNodeExport("ARTICLE_FX5", "", "CellValue", row);
            row.Children.Add(c55);
            TreeNodeExport c56 = new TreeNodeExport("ARTICLE_FX6", "", "CellValue", row);
            row.Children.Add(c56);
            TreeNodeExport c57 = new TreeNodeExport("ARTICLE_FX7", "", "CellValue", row);
            row.Children.Add(c57);
            TreeNodeExport c58 = new TreeNodeExport("ARTICLE_FX8", "", "CellValue", row);
            row.Children.Add(c58);
            TreeNodeExport c59 = new TreeNodeExport("ARTICLE_FX9", "", "CellValue", row);
            row.Children.Add(c59);
            TreeNodeExport c60 = new TreeNodeExport("ARTICLE_FX10", "", "CellValue", row);
            row.Children.Add(c60);
            TreeNodeExport c61 = new TreeNodeExport("ARTICLE_FX11", "", "CellValue", row);
            row.Children.Add(c61);
            TreeNodeExport c62 = new TreeNodeExport("ARTICLE_FX12", "", "CellValue", row);
            row.Children.Add(c62);
            TreeNodeExport c63 = new TreeNodeExport("ARTICLE_FX13", "", "CellValue", row);
            row.Children.Add(c63);
            TreeNodeExport c64 = new TreeNodeExport("ARTICLE_FX14", "", "CellValue", row);
            row.Children.Add(c64);
            TreeNodeExport c65 = new TreeNodeExport("ARTICLE_FX15", "", "CellValue", row);
            row.Children.Add(c65);

            // ARTICLE_SOURCE passes true. The local name jumps from c65 to c73, but the cell comes
            // directly after ARTICLE_FX15 in Row's children.
            TreeNodeExport c73 = new TreeNodeExport("ARTICLE_SOURCE", "", "CellValue", row,true);
            row.Children.Add(c73);

            // This template's special cells are the three SPECIAL_WIRE_ entries (power, voltage,
            // current). They take the place of the SPECIAL_ARTICLE cells in the datapoint template
            // and likewise omit the flag.
            TreeNodeExport c74 = new TreeNodeExport("SPECIAL_WIRE_POWER", "", "CellSpecial", row);
            row.Children.Add(c74);
            TreeNodeExport c75 = new TreeNodeExport("SPECIAL_WIRE_VOLTAGE", "", "CellSpecial", row);
            row.Children.Add(c75);
            TreeNodeExport c76 = new TreeNodeExport("SPECIAL_WIRE_CURRENT", "", "CellSpecial", row);
            row.Children.Add(c76);

            // As in the datapoint handler, the finished tree is appended only now, and each click
            // adds a new copy.
            TreeExport.Add(item);
        }
    }
}
