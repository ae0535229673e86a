/*
 * Builds preset export templates as trees of TreeNodeExport nodes, one handler per template
 * button, and appends each finished root to TreeExport. Each handler creates a root node whose
 * type string names the template, gives it child nodes for the file, sheet and layout groups, and
 * then fills the System and Row groups with named cell nodes. Every node is linked to its parent
 * in two steps: the parent is passed to the constructor and the node is then appended to the
 * parent's Children. Both steps must be kept when a node is added or moved. Display text for the
 * root and the default sheet name comes from if_languageConverter.
 */
using MahApps.Metro.Controls;
using BELDANOR.Converters;
using System.ComponentModel;
using System.Windows;

namespace BELDANOR.Pops
{
    public partial class Pop_Export_Templates : MetroWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Adds the article-total template. Each click builds a fresh tree and appends another root
        /// to TreeExport. Nothing here checks whether an equal template is already present, so two
        /// clicks give two independent roots. The root gets five direct children in the order File,
        /// Sheet, Filter, System, Row, which is the order of the Add calls below.
        /// </summary>
        private void Btn_ExcelArticleTotal_Click(object sender, RoutedEventArgs e)
        {
            // The root is the only node in this tree built with a null parent. Its first and third
            // arguments are both ExcelTotalArticle. Its label is resolved from LANG.IC.SumArticle
            // once, at click time, and passed on as a plain string.
            TreeNodeExport export_0 = new("ExcelTotalArticle", if_languageConverter.ConvertInCode("LANG.IC.SumArticle"), "ExcelTotalArticle", null);

            // The second argument carries each node's starting content: a file name here, then a
            // sheet name, a row number and cell addresses further down.
            TreeNodeExport export_1 = new("File", "XY.xlsx", "File", export_0);
            export_0.Children.Add(export_1);

            // The default sheet name is localized through LANG.IC.Sheet1, in the same way as the
            // root label.
            TreeNodeExport export_2 = new("Sheet", if_languageConverter.ConvertInCode("LANG.IC.Sheet1"), "Sheet", export_0);
            export_0.Children.Add(export_2);

            // The Filter node starts with an empty value and gets no children in this handler.
            // Only this template has a Filter node; the matching-list handler below has none,
            // which shifts its variable numbers by one.
            TreeNodeExport export_3 = new("Filter", "", "Filter", export_0);
            export_0.Children.Add(export_3);

            // System groups the CellSystem and CellSpecial nodes. Nodes export_6 through export_39
            // are all attached to export_4, not to the root.
            TreeNodeExport export_4 = new("System", "", "System", export_0);
            export_0.Children.Add(export_4);

            // Row starts with the value 3 and groups the CellValue nodes export_40 through
            // export_73.
            TreeNodeExport export_5 = new("Row", "3", "Row", export_0);
            export_0.Children.Add(export_5);

            // Only the first CellSystem node gets a cell address, A1; every following system node
            // starts empty.
            TreeNodeExport export_6 = new("KEY_ASP_NAME", "A1", "CellSystem", export_4);
            export_4.Children.Add(export_6);

            // Each remaining key node repeats the same two-line pattern: construct it with
            // export_4 as parent, then add it to export_4.Children. Dropping the second line would
            // leave a node that points to its parent but is not among that parent's children.
            TreeNodeExport export_7 = new("KEY_ASP_DESCRIPTION", "", "CellSystem", export_4);
            export_4.Children.Add(export_7);

            TreeNodeExport export_8 = new("KEY_PROPERTY", "", "CellSystem", export_4);
            export_4.Children.Add(export_8);

            TreeNodeExport export_9 = new("KEY_BUILDING", "", "CellSystem", export_4);
            export_4.Children.Add(export_9);

            TreeNodeExport export_10 = new("KEY_ASP", "", "CellSystem", export_4);
            export_4.Children.Add(export_10);

            TreeNodeExport export_11 = new("KEY_CPU", "", "CellSystem", export_4);
            export_4.Children.Add(export_11);

            TreeNodeExport export_12 = new("KEY_INSTALLATION", "", "CellSystem", export_4);
            export_4.Children.Add(export_12);

            TreeNodeExport export_13 = new("KEY_ASPISP_GENERATED", "", "CellSystem", export_4);
            export_4.Children.Add(export_13);

            // R1 to R19 are nineteen CellSystem nodes with empty values, added in numeric order.
            // Their names are used as written.
            TreeNodeExport export_14 = new("R1", "", "CellSystem", export_4);
            export_4.Children.Add(export_14);

            TreeNodeExport export_15 = new("R2", "", "CellSystem", export_4);
            export_4.Children.Add(export_15);

            TreeNodeExport export_16 = new("R3", "", "CellSystem", export_4);
            export_4.Children.Add(export_16);

            TreeNodeExport export_17 = new("R4", "", "CellSystem", export_4);
            export_4.Children.Add(export_17);

            TreeNodeExport export_18 = new("R5", "", "CellSystem", export_4);
            export_4.Children.Add(export_18);

            TreeNodeExport export_19 = new("R6", "", "CellSystem", export_4);
            export_4.Children.Add(export_19);

            TreeNodeExport export_20 = new("R7", "", "CellSystem", export_4);
            export_4.Children.Add(export_20);

            TreeNodeExport export_21 = new("R8", "", "CellSystem", export_4);
            export_4.Children.Add(export_21);

            TreeNodeExport export_22 = new("R9", "", "CellSystem", export_4);
            export_4.Children.Add(export_22);

            TreeNodeExport export_23 = new("R10", "", "CellSystem", export_4);
            export_4.Children.Add(export_23);

            TreeNodeExport export_24 = new("R11", "", "CellSystem", export_4);
            export_4.Children.Add(export_24);

            TreeNodeExport export_25 = new("R12", "", "CellSystem", export_4);
            export_4.Children.Add(export_25);

            TreeNodeExport export_26 = new("R13", "", "CellSystem", export_4);
            export_4.Children.Add(export_26);

            TreeNodeExport export_27 = new("R14", "", "CellSystem", export_4);
            export_4.Children.Add(export_27);

            TreeNodeExport export_28 = new("R15", "", "CellSystem", export_4);
            export_4.Children.Add(export_28);

            TreeNodeExport export_29 = new("R16", "", "CellSystem", export_4);
            export_4.Children.Add(export_29);

            TreeNodeExport export_30 = new("R17", "", "CellSystem", export_4);
            export_4.Children.Add(export_30);

            TreeNodeExport export_31 = new("R18", "", "CellSystem", export_4);
            export_4.Children.Add(export_31);

            TreeNodeExport export_32 = new("R19", "", "CellSystem", export_4);
            export_4.Children.Add(export_32);

            // The seven CellSpecial nodes share the System parent with the CellSystem nodes but
            // carry the type string CellSpecial, and they all start empty. They appear only in the
            // article-total template.
            TreeNodeExport export_33 = new("DATAPOINTS_COMMUNICATION_TYPE_SIGNAL", "", "CellSpecial", export_4);
            export_4.Children.Add(export_33);

            TreeNodeExport export_34 = new("DATAPOINTS_COMMUNICATION_TYPE", "", "CellSpecial", export_4);
            export_4.Children.Add(export_34);

            TreeNodeExport export_35 = new("DATAPOINTS_COMMUNICATION", "", "CellSpecial", export_4);
            export_4.Children.Add(export_35);

            TreeNodeExport export_36 = new("DATAPOINTS_DEVICES", "", "CellSpecial", export_4);
            export_4.Children.Add(export_36);

            TreeNodeExport export_37 = new("WIRES_COUNT", "", "CellSpecial", export_4);
            export_4.Children.Add(export_37);

            TreeNodeExport export_38 = new("WIRES_LENGTH", "", "CellSpecial", export_4);
            export_4.Children.Add(export_38);

            TreeNodeExport export_39 = new("WIRES_CONNECTIONPOINTS", "", "CellSpecial", export_4);
            export_4.Children.Add(export_39);

            // Row children are the CellValue nodes. Only this first one gets a column letter, A,
            // rather than a full address like A1. Like most of the article fields, it passes a
            // fifth argument of true.
            TreeNodeExport export_40 = new("ARTICLE_NAME", "A", "CellValue", export_5, true);
            export_5.Children.Add(export_40);

            TreeNodeExport export_41 = new("ARTICLE_DESCRIPTION", "", "CellValue", export_5, true);
            export_5.Children.Add(export_41);

            TreeNodeExport export_42 = new("ARTICLE_GROUP", "", "CellValue", export_5, true);
            export_5.Children.Add(export_42);

            TreeNodeExport export_43 = new("ARTICLE_ONSITE", "", "CellValue", export_5, true);
            export_5.Children.Add(export_43);

            TreeNodeExport export_44 = new("ARTICLE_QUANTITY", "", "CellValue", export_5, true);
            export_5.Children.Add(export_44);

            TreeNodeExport export_45 = new("ARTICLE_UNIT", "", "CellValue", export_5, true);
            export_5.Children.Add(export_45);

            TreeNodeExport export_46 = new("ARTICLE_MANUFACTURER_LONG", "", "CellValue", export_5, true);
            export_5.Children.Add(export_46);

            TreeNodeExport export_47 = new("ARTICLE_MANUFACTURER_SHORT", "", "CellValue", export_5, true);
            export_5.Children.Add(export_47);

            TreeNodeExport export_48 = new("ARTICLE_ORDERNUMBER", "", "CellValue", export_5, true);
            export_5.Children.Add(export_48);

            TreeNodeExport export_49 = new("ARTICLE_EAN", "", "CellValue", export_5, true);
            export_5.Children.Add(export_49);

            TreeNodeExport export_50 = new("ARTICLE_SUPPLIER", "", "CellValue", export_5, true);
            export_5.Children.Add(export_50);

            TreeNodeExport export_51 = new("ARTICLE_TENDER_TYPE", "", "CellValue", export_5, true);
            export_5.Children.Add(export_51);

            TreeNodeExport export_52 = new("ARTICLE_TENDER_GROUP", "", "CellValue", export_5, true);
            export_5.Children.Add(export_52);

            // The two tender text nodes omit the fifth argument, so they take whatever default the
            // constructor declares for it. The tender type and group nodes just above pass true.
            TreeNodeExport export_53 = new("ARTICLE_TENDER_SHORT", "", "CellValue", export_5);
            export_5.Children.Add(export_53);

            TreeNodeExport export_54 = new("ARTICLE_TENDER_LONG", "", "CellValue", export_5);
            export_5.Children.Add(export_54);

            // Comment, note and mark pass true again. In total, sixteen of the thirty-four Row
            // children in this template pass true, and the other eighteen rely on the default.
            TreeNodeExport export_55 = new("ARTICLE_COMMENT", "", "CellValue", export_5, true);
            export_5.Children.Add(export_55);

            TreeNodeExport export_56 = new("ARTICLE_NOTE", "", "CellValue", export_5, true);
            export_5.Children.Add(export_56);

            TreeNodeExport export_57 = new("ARTICLE_MARK", "", "CellValue", export_5, true);
            export_5.Children.Add(export_57);

            // ARTICLE_FX1 through ARTICLE_FX15 are fifteen CellValue nodes without the fifth
            // argument, added in numeric order.
            TreeNodeExport export_58 = new("ARTICLE_FX1", "", "CellValue", export_5);
            export_5.Children.Add(export_58);

            TreeNodeExport export_59 = new("ARTICLE_FX2", "", "CellValue", export_5);
            export_5.Children.Add(export_59);

            TreeNodeExport export_60 = new("ARTICLE_FX3", "", "CellValue", export_5);
            export_5.Children.Add(export_60);

            TreeNodeExport export_61 = new("ARTICLE_FX4", "", "CellValue", export_5);
            export_5.Children.Add(export_61);

            TreeNodeExport export_62 = new("ARTICLE_FX5", "", "CellValue", export_5);
            export_5.Children.Add(export_62);

            TreeNodeExport export_63 = new("ARTICLE_FX6", "", "CellValue", export_5);
            export_5.Children.Add(export_63);

            TreeNodeExport export_64 = new("ARTICLE_FX7", "", "CellValue", export_5);
            export_5.Children.Add(export_64);

            TreeNodeExport export_65 = new("ARTICLE_FX8", "", "CellValue", export_5);
            export_5.Children.Add(export_65);

            TreeNodeExport export_66 = new("ARTICLE_FX9", "", "CellValue", export_5);
            export_5.Children.Add(export_66);

            TreeNodeExport export_67 = new("ARTICLE_FX10", "", "CellValue", export_5);
            export_5.Children.Add(export_67);

            TreeNodeExport export_68 = new("ARTICLE_FX11", "", "CellValue", export_5);
            export_5.Children.Add(export_68);

            TreeNodeExport export_69 = new("ARTICLE_FX12", "", "CellValue", export_5);
            export_5.Children.Add(export_69);

            TreeNodeExport export_70 = new("ARTICLE_FX13", "", "CellValue", export_5);
            export_5.Children.Add(export_70);

            TreeNodeExport export_71 = new("ARTICLE_FX14", "", "CellValue", export_5);
            export_5.Children.Add(export_71);

            TreeNodeExport export_72 = new("ARTICLE_FX15", "", "CellValue", export_5);
            export_5.Children.Add(export_72);

            // ARTICLE_SOURCE is added last, so it ends the Children sequence of export_5.
            TreeNodeExport export_73 = new("ARTICLE_SOURCE", "", "CellValue", export_5);
            export_5.Children.Add(export_73);

            // The root is appended only after its whole subtree is linked, so it enters TreeExport
            // complete in a single Add rather than node by node.
            TreeExport.Add(export_0);
        }

        /// <summary>
        /// Adds the matching-list template. It uses the same build pattern as the article-total
        /// handler, but the root has only four direct children: File, Sheet, System and Row. There
        /// is no Filter node and no CellSpecial node, so here System is export_3 and Row is
        /// export_4.
        /// </summary>
        private void Btn_ExcelMatch_Click(object sender, RoutedEventArgs e)
        {
            // The root's type string is ExcelMatch, and its label comes from LANG.IC.MatchingList.
            // As in the other handler, only the root has a null parent.
            TreeNodeExport export_0 = new("ExcelMatch", if_languageConverter.ConvertInCode("LANG.IC.MatchingList"), "ExcelMatch", null);

            TreeNodeExport export_1 = new("File", "XY.xlsx", "File", export_0);
            export_0.Children.Add(export_1);

            TreeNodeExport export_2 = new("Sheet", if_languageConverter.ConvertInCode("LANG.IC.Sheet1"), "Sheet", export_0);
            export_0.Children.Add(export_2);

            // System and Row are the third and fourth children of this root. That is one position
            // earlier than in the article-total tree, because Filter is absent.
            TreeNodeExport export_3 = new("System", "", "System", export_0);
            export_0.Children.Add(export_3);

            // Row starts with 3, as in the other template, and it carries forty-five CellValue
            // nodes, export_32 through export_76.
            TreeNodeExport export_4 = new("Row", "3", "Row", export_0);
            export_0.Children.Add(export_4);

            // The System group repeats the article-total list of CellSystem nodes in the same
            // order: the eight KEY_ nodes, then R1 to R19, again with A1 only on the first. That
            // makes twenty-seven nodes, export_5 through export_31.
            TreeNodeExport export_5 = new("KEY_ASP_NAME", "A1", "CellSystem", export_3);
            export_3.Children.Add(export_5);

            TreeNodeExport export_6 = new("KEY_ASP_DESCRIPTION", "", "CellSystem", export_3);
            export_3.Children.Add(export_6);

            TreeNodeExport export_7 = new("KEY_PROPERTY", "", "CellSystem", export_3);
            export_3.Children.Add(export_7);

            TreeNodeExport export_8 = new("KEY_BUILDING", "", "CellSystem", export_3);
            export_3.Children.Add(export_8);

            TreeNodeExport export_9 = new("KEY_ASP", "", "CellSystem", export_3);
            export_3.Children.Add(export_9);

            TreeNodeExport export_10 = new("KEY_CPU", "", "CellSystem", export_3);
            export_3.Children.Add(export_10);

            TreeNodeExport export_11 = new("KEY_INSTALLATION", "", "CellSystem", export_3);
            export_3.Children.Add(export_11);

            TreeNodeExport export_12 = new("KEY_ASPISP_GENERATED", "", "CellSystem", export_3);
            export_3.Children.Add(export_12);

            // The nineteen R nodes have empty values, as in the other template, and are all
            // parented to export_3.
            TreeNodeExport export_13 = new("R1", "", "CellSystem", export_3);
            export_3.Children.Add(export_13);

            TreeNodeExport export_14 = new("R2", "", "CellSystem", export_3);
            export_3.Children.Add(export_14);

            TreeNodeExport export_15 = new("R3", "", "CellSystem", export_3);
            export_3.Children.Add(export_15);

            TreeNodeExport export_16 = new("R4", "", "CellSystem", export_3);
            export_3.Children.Add(export_16);

            TreeNodeExport export_17 = new("R5", "", "CellSystem", export_3);
            export_3.Children.Add(export_17);

            TreeNodeExport export_18 = new("R6", "", "CellSystem", export_3);
            export_3.Children.Add(export_18);

            TreeNodeExport export_19 = new("R7", "", "CellSystem", export_3);
            export_3.Children.Add(export_19);

            TreeNodeExport export_20 = new("R8", "", "CellSystem", export_3);
            export_3.Children.Add(export_20);

            TreeNodeExport export_21 = new("R9", "", "CellSystem", export_3);
            export_3.Children.Add(export_21);

            TreeNodeExport export_22 = new("R10", "", "CellSystem", export_3);
            export_3.Children.Add(export_22);

            TreeNodeExport export_23 = new("R11", "", "CellSystem", export_3);
            export_3.Children.Add(export_23);

            TreeNodeExport export_24 = new("R12", "", "CellSystem", export_3);
            export_3.Children.Add(export_24);

            TreeNodeExport export_25 = new("R13", "", "CellSystem", export_3);
            export_3.Children.Add(export_25);

            TreeNodeExport export_26 = new("R14", "", "CellSystem", export_3);
            export_3.Children.Add(export_26);

            TreeNodeExport export_27 = new("R15", "", "CellSystem", export_3);
            export_3.Children.Add(export_27);

            TreeNodeExport export_28 = new("R16", "", "CellSystem", export_3);
            export_3.Children.Add(export_28);

            TreeNodeExport export_29 = new("R17", "", "CellSystem", export_3);
            export_3.Children.Add(export_29);

            TreeNodeExport export_30 = new("R18", "", "CellSystem", export_3);
            export_3.Children.Add(export_30);

            TreeNodeExport export_31 = new("R19", "", "CellSystem", export_3);
            export_3.Children.Add(export_31);

            // The first Row child here uses column B rather than A. None of the first seven Row
            // children, from KEY_SYSTEM_NAME to COMPONENT_KEYCOUNTER, pass the fifth argument.
            TreeNodeExport export_32 = new("KEY_SYSTEM_NAME", "B", "CellValue", export_4);
            export_4.Children.Add(export_32);

            TreeNodeExport export_33 = new("KEY_SYSTEM_DESCRIPTION", "", "CellValue", export_4);
            export_4.Children.Add(export_33);

            TreeNodeExport export_34 = new("KEY_ASSEMBLY", "", "CellValue", export_4);
            export_4.Children.Add(export_34);

            TreeNodeExport export_35 = new("KEY_SYSTEM", "", "CellValue", export_4);
            export_4.Children.Add(export_35);

            TreeNodeExport export_36 = new("KEY_TYP", "", "CellValue", export_4);
            export_4.Children.Add(export_36);

            TreeNodeExport export_37 = new("KEY_SYSTEM_GENERATED", "", "CellValue", export_4);
            export_4.Children.Add(export_37);

            TreeNodeExport export_38 = new("COMPONENT_KEYCOUNTER", "", "CellValue", export_4);
            export_4.Children.Add(export_38);

            // Only the eleven nodes from COMPONENT_KEY to COMPONENT_MARK pass true in this
            // template; every other Row child omits the argument.
            TreeNodeExport export_39 = new("COMPONENT_KEY", "", "CellValue", export_4, true);
            export_4.Children.Add(export_39);

            TreeNodeExport export_40 = new("COMPONENT_FUNCTION", "", "CellValue", export_4, true);
            export_4.Children.Add(export_40);

            TreeNodeExport export_41 = new("COMPONENT_INSTALLATION", "", "CellValue", export_4, true);
            export_4.Children.Add(export_41);

            TreeNodeExport export_42 = new("COMPONENT_FUNCTIONPLACE", "", "CellValue", export_4, true);
            export_4.Children.Add(export_42);

            TreeNodeExport export_43 = new("COMPONENT_TECHNICAL", "", "CellValue", export_4, true);
            export_4.Children.Add(export_43);

            TreeNodeExport export_44 = new("COMPONENT_ENGRAVED", "", "CellValue", export_4, true);
            export_4.Children.Add(export_44);

            TreeNodeExport export_45 = new("COMPONENT_SYMBOL", "", "CellValue", export_4, true);
            export_4.Children.Add(export_45);

            TreeNodeExport export_46 = new("COMPONENT_LEVEL", "", "CellValue", export_4, true);
            export_4.Children.Add(export_46);

            TreeNodeExport export_47 = new("COMPONENT_ROOM", "", "CellValue", export_4, true);
            export_4.Children.Add(export_47);

            TreeNodeExport export_48 = new("COMPONENT_SEGMENT", "", "CellValue", export_4, true);
            export_4.Children.Add(export_48);

            TreeNodeExport export_49 = new("COMPONENT_MARK", "", "CellValue", export_4, true);
            export_4.Children.Add(export_49);

            // KEY_COMPONENT, KEY_COMPONENT_LABEL and KEY_COMPONENT_++ follow the component fields.
            // Names such as KEY_COMPONENT_++ are plain strings kept exactly as written.
            TreeNodeExport export_50 = new("KEY_COMPONENT", "", "CellValue", export_4);
            export_4.Children.Add(export_50);

            TreeNodeExport export_51 = new("KEY_COMPONENT_LABEL", "", "CellValue", export_4);
            export_4.Children.Add(export_51);

            TreeNodeExport export_52 = new("KEY_COMPONENT_++", "", "CellValue", export_4);
            export_4.Children.Add(export_52);

            // The DATAPOINT_ nodes run from DATAPOINT_KEYCOUNTER to DATAPOINT_MARK, fifteen in
            // all. They are followed by KEY_DATAPOINT, KEY_DATAPOINT_LABEL and KEY_DATAPOINT_++,
            // and none of these nodes pass the fifth argument.
            TreeNodeExport export_53 = new("DATAPOINT_KEYCOUNTER", "", "CellValue", export_4);
            export_4.Children.Add(export_53);

            TreeNodeExport export_54 = new("DATAPOINT_KEY", "", "CellValue", export_4);
            export_4.Children.Add(export_54);

            TreeNodeExport export_55 = new("DATAPOINT_TYPE", "", "CellValue", export_4);
            export_4.Children.Add(export_55);

            TreeNodeExport export_56 = new("DATAPOINT_COMMUNICATION", "", "CellValue", export_4);
            export_4.Children.Add(export_56);

            TreeNodeExport export_57 = new("DATAPOINT_FUNCTION", "", "CellValue", export_4);
            export_4.Children.Add(export_57);

            TreeNodeExport export_58 = new("DATAPOINT_FUNCTIONSHORT", "", "CellValue", export_4);
            export_4.Children.Add(export_58);

            TreeNodeExport export_59 = new("DATAPOINT_FUNCTIONLONG", "", "CellValue", export_4);
            export_4.Children.Add(export_59);

            TreeNodeExport export_60 = new("DATAPOINT_LVB", "", "CellValue", export_4);
            export_4.Children.Add(export_60);

            TreeNodeExport export_61 = new("DATAPOINT_SIGNAL", "", "CellValue", export_4);
            export_4.Children.Add(export_61);

            TreeNodeExport export_62 = new("DATAPOINT_FUNCTION_SOURCE", "", "CellValue", export_4);
            export_4.Children.Add(export_62);

            TreeNodeExport export_63 = new("DATAPOINT_FUNCTION_NAME", "", "CellValue", export_4);
            export_4.Children.Add(export_63);

            TreeNodeExport export_64 = new("DATAPOINT_FUNCTION_NOTE", "", "CellValue", export_4);
            export_4.Children.Add(export_64);

            TreeNodeExport export_65 = new("DATAPOINT_NOTE", "", "CellValue", export_4);
            export_4.Children.Add(export_65);

            TreeNodeExport export_66 = new("DATAPOINT_COMMENT", "", "CellValue", export_4);
            export_4.Children.Add(export_66);

            TreeNodeExport export_67 = new("DATAPOINT_MARK", "", "CellValue", export_4);
            export_4.Children.Add(export_67);

            TreeNodeExport export_68 = new("KEY_DATAPOINT", "", "CellValue", export_4);
            export_4.Children.Add(export_68);

            TreeNodeExport export_69 = new("KEY_DATAPOINT_LABEL", "", "CellValue", export_4);
            export_4.Children.Add(export_69);

            TreeNodeExport export_70 = new("KEY_DATAPOINT_++", "", "CellValue", export_4);
            export_4.Children.Add(export_70);

            // Six MODUL_ nodes end the Row group, with MODUL_IO_DESCRIPTION as the last child of
            // export_4.
            TreeNodeExport export_71 = new("MODUL_KEY", "", "CellValue", export_4);
            export_4.Children.Add(export_71);

            TreeNodeExport export_72 = new("MODUL_TYPE", "", "CellValue", export_4);
            export_4.Children.Add(export_72);

            TreeNodeExport export_73 = new("MODUL_POWER", "", "CellValue", export_4);
            export_4.Children.Add(export_73);

            TreeNodeExport export_74 = new("MODUL_CPU", "", "CellValue", export_4);
            export_4.Children.Add(export_74);

            TreeNodeExport export_75 = new("MODUL_IO", "", "CellValue", export_4);
            export_4.Children.Add(export_75);

            TreeNodeExport export_76 = new("MODUL_IO_DESCRIPTION", "", "CellValue", export_4);
            export_4.Children.Add(export_76);

            // As in the other handler, the root reaches TreeExport only after all its children are
            // attached, and each click appends one more matching-list root.
            TreeExport.Add(export_0);
        }
    }
}
