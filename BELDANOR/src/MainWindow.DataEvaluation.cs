/*
 * Turns one tree node and the pages found beneath it into an ExcelASP object that holds keys,
 * images, R and RC values, modules and components. Images and R values fall back to the project
 * node when the node leaves them empty. The shared ProjectAspIspPages field is reset,
 * AspIspFindChildPages is called, and the pages then held in that field are walked in order. For
 * each page, rows are loaded from G_Database.G, matched to their owners by ID, and rebuilt as new
 * objects whose KeyValues feed the if_key builders. Datapoints are scored against the
 * if_functionlist lists and the G_DropCache.G communication entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.Intrinsics.X86;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using MahApps.Metro.Controls;
using Newtonsoft.Json;
using BELDANOR.Classes;
using BELDANOR.DragDrop.DropHandler;
using Spire.Doc.Fields;
using Spire.Doc.Fields.Shapes;
using Spire.Doc.Interface;
using Spire.Xls;

namespace BELDANOR
{
    public partial class MainWindow : MetroWindow, BELDANOR.DragDrop.IDropTarget, INotifyPropertyChanged
    {
        /// <summary>
        /// Builds the evaluation set for one control cabinet node: its keys, its images and R/RC
        /// values, and every module and component on the pages below it. Each datapoint is scored
        /// in three variants. On a failure it resets the cursor and passes the exception on, so no
        /// partly filled result is returned.
        /// </summary>
        private ExcelASP GetDataEvaluation(TreeNodeProject _nodeASP)
        {
            // The wait cursor is reset at the end, or in the catch below when a step throws.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            // Created before the null check, so a null node still gets this empty object back once
            // the cursor is cleared at the end. The loops below only call Add on its moduls and
            // components collections and never assign them, so ExcelASP has to create those
            // collections itself.
            ExcelASP excel_asp = new ExcelASP();

            // F-List 2005
            List<IF_FUNCTIONLIST.F_List_2005> S_F_List_Local_2005 = new List<IF_FUNCTIONLIST.F_List_2005>();
            // The _BW lists feed the F_List_2005_BW pass, which copies a wider set of VDI fields
            // from the matched entry than the plain F_List_2005 pass does. The List objects
            // created on these declarations are replaced by the assignments further down, so only
            // the assigned references matter.
            List<IF_FUNCTIONLIST.F_List_2005> S_F_List_Local_2005_BW = new List<IF_FUNCTIONLIST.F_List_2005>();
            // The 2021 lists hold IF_FUNCTIONLIST.F_List_2021 entries, whose VDI fields use
            // three-level names such as VDI_1_1_1 instead of the two-level names of F_List_2005.
            // Only the last scoring pass over each component's datapoints reads these three lists.
            List<IF_FUNCTIONLIST.F_List_2021> S_F_List_Local_2021 = new List<IF_FUNCTIONLIST.F_List_2021>();
            List<IF_FUNCTIONLIST.F_List_2005> S_F_List_Server_2005 = new List<IF_FUNCTIONLIST.F_List_2005>();
            List<IF_FUNCTIONLIST.F_List_2005> S_F_List_Server_2005_BW = new List<IF_FUNCTIONLIST.F_List_2005>();
            List<IF_FUNCTIONLIST.F_List_2021> S_F_List_Server_2021 = new List<IF_FUNCTIONLIST.F_List_2021>();
            List<IF_FUNCTIONLIST.F_List_2005> S_F_List_Project_2005 = new List<IF_FUNCTIONLIST.F_List_2005>();
            List<IF_FUNCTIONLIST.F_List_2005> S_F_List_Project_2005_BW = new List<IF_FUNCTIONLIST.F_List_2005>();
            List<IF_FUNCTIONLIST.F_List_2021> S_F_List_Project_2021 = new List<IF_FUNCTIONLIST.F_List_2021>();


            // Assigning a List copies only its reference, so each local refers to the same List
            // object as the matching if_functionlist property. The properties are read once here,
            // before any page is processed, and every datapoint of this call is then matched
            // against these references.
            S_F_List_Local_2005 = if_functionlist.G_Local_F_List_2005;
            S_F_List_Server_2005 = if_functionlist.G_Server_F_List_2005;
            S_F_List_Project_2005 = if_functionlist.G_Project_F_List_2005;

            // The _BW locals are assigned from the same three F_List_2005 properties as the plain
            // locals above, so both 2005 passes search the very same entries by Name. What
            // separates the two passes is only the set of VDI fields each one copies from the
            // entry it finds.
            S_F_List_Local_2005_BW = if_functionlist.G_Local_F_List_2005;
            S_F_List_Server_2005_BW = if_functionlist.G_Server_F_List_2005;
            S_F_List_Project_2005_BW = if_functionlist.G_Project_F_List_2005;

            // Local, Server and Project are the three sources a datapoint can name in its
            // Function_Source; the switch statement in each scoring pass picks one of these lists
            // by that exact string, so these three locals must stay in step with the case labels.
            S_F_List_Local_2021 = if_functionlist.G_Local_F_List_2021;
            S_F_List_Server_2021 = if_functionlist.G_Server_F_List_2021;
            S_F_List_Project_2021 = if_functionlist.G_Project_F_List_2021;

            // With a null node the whole build is skipped: no database call runs, the page field
            // is left untouched, and the method returns the empty ExcelASP created above after
            // clearing the override cursor at the end.
            if (_nodeASP != null)
            {
                // Everything that reads the node, the project node, the database or the caches
                // sits inside this try, so an exception from any of those steps is routed through
                // the catch below, which clears the wait cursor before passing the exception on
                // unchanged.
                try
                {
                    // The node's numbered keys do not follow the field order: Key1 becomes
                    // KEY_PROPERTY, Key2 KEY_BUILDING, Key3 KEY_INSTALLATION, Key4 KEY_ASP and
                    // Key5 KEY_CPU. The same seven values are copied into keyValues further down
                    // and feed key_asp_generated, so a change to this mapping changes that key as
                    // well.
                    excel_asp.KEY_PROPERTY = _nodeASP.Key1;
                    excel_asp.KEY_BUILDING = _nodeASP.Key2;
                    excel_asp.KEY_ASP = _nodeASP.Key4;
                    excel_asp.KEY_ASP_NAME = _nodeASP.Name;
                    excel_asp.KEY_ASP_DESCRIPTION = _nodeASP.Description;
                    excel_asp.KEY_CPU = _nodeASP.Key5;
                    excel_asp.KEY_INSTALLATION = _nodeASP.Key3;

                    TreeNodeProject nodeProjekt;
                    // The project node is fetched once and used only as the fallback source for
                    // the two images and the thirty R values that the node leaves empty; RC values
                    // and keys never read from it.
                    nodeProjekt = GetProjectNode();

                    // A node value counts as set when its Length is above zero; only then is it
                    // used, otherwise the project node's value is taken. For example, an empty
                    // Image1 on the node with a filled Image1 on the project gives the project
                    // image, and when both are empty the empty project value is stored.
                    excel_asp.IMAGE1 = _nodeASP.Image1.Length > 0 ? _nodeASP.Image1 : nodeProjekt.Image1;
                    excel_asp.IMAGE2 = _nodeASP.Image2.Length > 0 ? _nodeASP.Image2 : nodeProjekt.Image2;

                    // R1 to R30 follow the same fallback field by field, so a node can set some
                    // entries and inherit the rest: with node R1 "A" and node R2 empty, R1 stays
                    // "A" while R2 takes the project's R2. Only a Length of zero triggers the
                    // fallback, so a value made of spaces counts as set.
                    excel_asp.R1 = _nodeASP.R1.Length > 0 ? _nodeASP.R1 : nodeProjekt.R1;
                    excel_asp.R2 = _nodeASP.R2.Length > 0 ? _nodeASP.R2 : nodeProjekt.R2;
                    excel_asp.R3 = _nodeASP.R3.Length > 0 ? _nodeASP.R3 : nodeProjekt.R3;
                    excel_asp.R4 = _nodeASP.R4.Length > 0 ? _nodeASP.R4 : nodeProjekt.R4;
                    excel_asp.R5 = _nodeASP.R5.Length > 0 ? _nodeASP.R5 : nodeProjekt.R5;
                    excel_asp.R6 = _nodeASP.R6.Length > 0 ? _nodeASP.R6 : nodeProjekt.R6;
                    excel_asp.R7 = _nodeASP.R7.Length > 0 ? _nodeASP.R7 : nodeProjekt.R7;
                    excel_asp.R8 = _nodeASP.R8.Length > 0 ? _nodeASP.R8 : nodeProjekt.R8;
                    excel_asp.R9 = _nodeASP.R9.Length > 0 ? _nodeASP.R9 : nodeProjekt.R9;
                    excel_asp.R10 = _nodeASP.R10.Length > 0 ? _nodeASP.R10 : nodeProjekt.R10;
                    excel_asp.R11 = _nodeASP.R11.Length > 0 ? _nodeASP.R11 : nodeProjekt.R11;
                    excel_asp.R12 = _nodeASP.R12.Length > 0 ? _nodeASP.R12 : nodeProjekt.R12;
                    excel_asp.R13 = _nodeASP.R13.Length > 0 ? _nodeASP.R13 : nodeProjekt.R13;
                    excel_asp.R14 = _nodeASP.R14.Length > 0 ? _nodeASP.R14 : nodeProjekt.R14;
                    excel_asp.R15 = _nodeASP.R15.Length > 0 ? _nodeASP.R15 : nodeProjekt.R15;
                    excel_asp.R16 = _nodeASP.R16.Length > 0 ? _nodeASP.R16 : nodeProjekt.R16;
                    excel_asp.R17 = _nodeASP.R17.Length > 0 ? _nodeASP.R17 : nodeProjekt.R17;
                    excel_asp.R18 = _nodeASP.R18.Length > 0 ? _nodeASP.R18 : nodeProjekt.R18;
                    excel_asp.R19 = _nodeASP.R19.Length > 0 ? _nodeASP.R19 : nodeProjekt.R19;
                    excel_asp.R20 = _nodeASP.R20.Length > 0 ? _nodeASP.R20 : nodeProjekt.R20;
                    excel_asp.R21 = _nodeASP.R21.Length > 0 ? _nodeASP.R21 : nodeProjekt.R21;
                    excel_asp.R22 = _nodeASP.R22.Length > 0 ? _nodeASP.R22 : nodeProjekt.R22;
                    excel_asp.R23 = _nodeASP.R23.Length > 0 ? _nodeASP.R23 : nodeProjekt.R23;
                    excel_asp.R24 = _nodeASP.R24.Length > 0 ? _nodeASP.R24 : nodeProjekt.R24;
                    excel_asp.R25 = _nodeASP.R25.Length > 0 ? _nodeASP.R25 : nodeProjekt.R25;
                    excel_asp.R26 = _nodeASP.R26.Length > 0 ? _nodeASP.R26 : nodeProjekt.R26;
                    excel_asp.R27 = _nodeASP.R27.Length > 0 ? _nodeASP.R27 : nodeProjekt.R27;
                    excel_asp.R28 = _nodeASP.R28.Length > 0 ? _nodeASP.R28 : nodeProjekt.R28;
                    excel_asp.R29 = _nodeASP.R29.Length > 0 ? _nodeASP.R29 : nodeProjekt.R29;
                    excel_asp.R30 = _nodeASP.R30.Length > 0 ? _nodeASP.R30 : nodeProjekt.R30;
                    // RC1 to RC30 are copied straight from the node with no project fallback, so
                    // an RC value left empty on the node stays empty in the result even when the
                    // project node holds a value in the same position.
                    excel_asp.RC1 = _nodeASP.RC1;
                    excel_asp.RC2 = _nodeASP.RC2;
                    excel_asp.RC3 = _nodeASP.RC3;
                    excel_asp.RC4 = _nodeASP.RC4;
                    excel_asp.RC5 = _nodeASP.RC5;
                    excel_asp.RC6 = _nodeASP.RC6;
                    excel_asp.RC7 = _nodeASP.RC7;
                    excel_asp.RC8 = _nodeASP.RC8;
                    excel_asp.RC9 = _nodeASP.RC9;
                    excel_asp.RC10 = _nodeASP.RC10;
                    excel_asp.RC11 = _nodeASP.RC11;
                    excel_asp.RC12 = _nodeASP.RC12;
                    excel_asp.RC13 = _nodeASP.RC13;
                    excel_asp.RC14 = _nodeASP.RC14;
                    excel_asp.RC15 = _nodeASP.RC15;
                    excel_asp.RC16 = _nodeASP.RC16;
                    excel_asp.RC17 = _nodeASP.RC17;
                    excel_asp.RC18 = _nodeASP.RC18;
                    excel_asp.RC19 = _nodeASP.RC19;
                    excel_asp.RC20 = _nodeASP.RC20;
                    excel_asp.RC21 = _nodeASP.RC21;
                    excel_asp.RC22 = _nodeASP.RC22;
                    excel_asp.RC23 = _nodeASP.RC23;
                    excel_asp.RC24 = _nodeASP.RC24;
                    excel_asp.RC25 = _nodeASP.RC25;
                    excel_asp.RC26 = _nodeASP.RC26;
                    excel_asp.RC27 = _nodeASP.RC27;
                    excel_asp.RC28 = _nodeASP.RC28;
                    excel_asp.RC29 = _nodeASP.RC29;
                    excel_asp.RC30 = _nodeASP.RC30;
                    // StartpointWire is taken from the node as it is. The wire step further down
                    // does not read it: a wire whose Startpoint is "?" is filled from the page's
                    // KEY_STARTPOINTWIRE instead, so the two values can differ.
                    excel_asp.StartpointWire = _nodeASP.StartpointWire;
                    // The node-level KeyValues gets only the seven identity keys assigned here;
                    // the system, page, component, datapoint and wire fields keep whatever
                    // KeyValues starts with, and Create_ASPISP_Key receives the object in that
                    // state.
                    excel_asp.keyValues = new KeyValues();
                    excel_asp.keyValues.KEY_ASP_NAME = excel_asp.KEY_ASP_NAME;
                    excel_asp.keyValues.KEY_ASP_DESCRIPTION = excel_asp.KEY_ASP_DESCRIPTION;
                    excel_asp.keyValues.KEY_PROPERTY = excel_asp.KEY_PROPERTY;
                    excel_asp.keyValues.KEY_BUILDING = excel_asp.KEY_BUILDING;
                    excel_asp.keyValues.KEY_ASP = excel_asp.KEY_ASP;
                    excel_asp.keyValues.KEY_CPU = excel_asp.KEY_CPU;
                    excel_asp.keyValues.KEY_INSTALLATION = excel_asp.KEY_INSTALLATION;
                    // key_asp_generated comes from the node's own keys. Modules and components
                    // later call the same Create_ASPISP_Key with key fields taken from each page,
                    // so their key_asp values can differ from this one whenever a page holds other
                    // key values than the node.
                    excel_asp.key_asp_generated = if_key.Create_ASPISP_Key(excel_asp.keyValues);

                    // Local list of pages to evaluate. It is filled once from ProjectAspIspPages
                    // and then walked in that order, so modules and components in the result
                    // appear page by page, in the order the search produced the pages.
                    List<ProjectPage> ways_filled_asp = new List<ProjectPage>();

                    // ProjectAspIspPages is a field shared with AspIspFindChildPages. It is
                    // replaced with a fresh, empty list before the search, because the pages are
                    // read back from this field right after the call.
                    ProjectAspIspPages = new List<ProjectPage>();

                    if (_nodeASP != null)
                    {
                        AspIspFindChildPages(_nodeASP, _nodeASP);
                        // AddRange copies the page references into ways_filled_asp, so the loop
                        // below is not affected if ProjectAspIspPages is reassigned later. Pages
                        // are not deduplicated here; a page present twice in the field would be
                        // evaluated twice and its objects added twice.
                        ways_filled_asp.AddRange(ProjectAspIspPages);
                    }

                    // Each ProjectPage supplies its PAGE_ID for the database queries and the
                    // page-level key fields, such as KEY_SYSTEM, KEY_TYP, KEY_ASSEMBLY, KEY_LEVEL,
                    // KEY_ROOM and KEY_STARTPOINTWIRE, that are stamped onto every module,
                    // component and child object built from it.
                    foreach (var ProjectPageASP in ways_filled_asp)
                    {
                        List<ExcelComponent> G_M_EC_T = new List<ExcelComponent>();
                        List<ExcelDatapoint> G_M_ED_T = new List<ExcelDatapoint>();
                        List<ExcelWire> G_M_EW_T = new List<ExcelWire>();
                        List<ExcelArticle> G_M_EA_T = new List<ExcelArticle>();
                        List<ExcelArticle> G_M_EA_Additional_T = new List<ExcelArticle>();
                        List<ExcelModul> G_M_EM_T = new List<ExcelModul>();
                        List<ExcelModulIOs> G_M_EMIO_T = new List<ExcelModulIOs>();
                        List<ExcelInterface> G_M_EI_T = new List<ExcelInterface>();

                        // Eight queries per page load the components, datapoints, wires, articles,
                        // additional articles, modules, module IOs and interfaces for this
                        // PAGE_ID. Everything after this point matches rows to their owners in
                        // memory by ID, so a row whose owner ID fits nothing on the page is not
                        // placed anywhere in the result.
                        G_M_EC_T = G_Database.G.GetExcelComponentsPage(ProjectPageASP.PAGE_ID);
                        G_M_ED_T = G_Database.G.GetExcelDatapointsPage(ProjectPageASP.PAGE_ID);
                        G_M_EW_T = G_Database.G.GetExcelWiresPage(ProjectPageASP.PAGE_ID);
                        G_M_EA_T = G_Database.G.GetExcelArticlesPage(ProjectPageASP.PAGE_ID);
                        G_M_EA_Additional_T = G_Database.G.GetExcelAdditionalArticlesPage(ProjectPageASP.PAGE_ID);
                        // Module rows are kept in a temporary list and rebuilt one by one as new
                        // ExcelModul objects, so the modules added to excel_asp are separate
                        // objects from those the database call returned.
                        List<ExcelModul> G_M_EM_T_temp = G_Database.G.GetExcelModulsPage(ProjectPageASP.PAGE_ID);
                        G_M_EMIO_T = G_Database.G.GetExcelModulIOsPage(ProjectPageASP.PAGE_ID);
                        G_M_EI_T = G_Database.G.GetExcelInterfacesPage(ProjectPageASP.PAGE_ID);

                        // Modules of a page are added to excel_asp.moduls in the order the
                        // database call returned them, after the modules of all earlier pages.
                        foreach (var modul in G_M_EM_T_temp)
                        {
                            // The new module's IOs, harticles, zarticles and interfaces
                            // collections are only added to below and never assigned, so
                            // ExcelModul itself has to create them.
                            ExcelModul local_modul = new ExcelModul();
                            local_modul.PageID = modul.PageID;
                            local_modul.ModulID = modul.ModulID;
                            local_modul.MakroID = modul.MakroID;
                            local_modul.Key = modul.Key;
                            local_modul.Counter = modul.Counter;
                            // KeyCounter joins Key and Counter with the + operator. It is computed
                            // before the IO loop because each IO copies it into
                            // Modul_Desc_KeyCounter; moving this line after the loop would leave
                            // those IO fields at their initial value.
                            local_modul.KeyCounter = modul.Key + modul.Counter;
                            local_modul.CPU = modul.CPU;
                            local_modul.Type = modul.Type;
                            local_modul.Power = modul.Power;
                            // The module's KeyValues is filled purely from page fields; no module
                            // field such as Key, Counter or Type goes into it, so two modules on
                            // the same page pass identical keyValues to the key builders below.
                            local_modul.keyValues = new KeyValues();
                            local_modul.keyValues.KEY_ASP_NAME = ProjectPageASP.KEY_ASP_NAME;
                            local_modul.keyValues.KEY_ASP_DESCRIPTION = ProjectPageASP.KEY_ASP_DESCRIPTION;
                            local_modul.keyValues.KEY_PROPERTY = ProjectPageASP.KEY_PROPERTY;
                            local_modul.keyValues.KEY_BUILDING = ProjectPageASP.KEY_BUILDING;
                            local_modul.keyValues.KEY_ASP = ProjectPageASP.KEY_ASP;
                            local_modul.keyValues.KEY_CPU = ProjectPageASP.KEY_CPU;
                            local_modul.keyValues.KEY_INSTALLATION = ProjectPageASP.KEY_INSTALLATION;
                            local_modul.keyValues.KEY_ASSEMBLY = ProjectPageASP.KEY_ASSEMBLY;
                            local_modul.keyValues.KEY_SYSTEM_NAME = ProjectPageASP.KEY_SYSTEM_NAME;
                            local_modul.keyValues.KEY_SYSTEM_DESCRIPTION = ProjectPageASP.KEY_SYSTEM_DESCRIPTION;
                            local_modul.keyValues.KEY_SYSTEM = ProjectPageASP.KEY_SYSTEM;
                            local_modul.keyValues.KEY_TYP = ProjectPageASP.KEY_TYP;
                            local_modul.keyValues.KEY_PAGE_NAME = ProjectPageASP.PAGE_NAME;
                            local_modul.keyValues.KEY_PAGE_DESCRIPTION = ProjectPageASP.PAGE_DESCRIPTION;
                            // key_system and key_asp are both generated from the module's
                            // page-based keyValues, while key_system_label is the page's
                            // KEY_SYSTEM_DESCRIPTION copied unchanged without any builder call.
                            local_modul.key_system = if_key.Create_System_Key(local_modul.keyValues);
                            local_modul.key_system_label = ProjectPageASP.KEY_SYSTEM_DESCRIPTION;
                            local_modul.key_asp = if_key.Create_ASPISP_Key(local_modul.keyValues);

                            List<ExcelModulIOs> G_M_EMIO_T_temp = new List<ExcelModulIOs>();
                            // An IO belongs to a module when its ModulID equals the module's
                            // ModulID. The match runs over all IO rows of the page, so an IO row
                            // whose ModulID fits no module on the page is not attached anywhere.
                            foreach (var modulio in G_M_EMIO_T.Where(M => M.ModulID == local_modul.ModulID).ToList())
                            {
                                ExcelModulIOs local_modulio = new ExcelModulIOs();
                                local_modulio.ModulID = modulio.ModulID;
                                local_modulio.PageID = modulio.PageID;
                                local_modulio.IoID = modulio.IoID;
                                local_modulio.Name = modulio.Name;
                                local_modulio.Description = modulio.Description;
                                local_modulio.Filter = modulio.Filter;
                                local_modulio.AI = modulio.AI;
                                local_modulio.AO = modulio.AO;
                                local_modulio.BI = modulio.BI;
                                local_modulio.BO = modulio.BO;
                                local_modulio.Link_PageID = modulio.Link_PageID;
                                local_modulio.Link_ComponentID = modulio.Link_ComponentID;
                                local_modulio.Link_DatapointID = modulio.Link_DatapointID;

                                // The Modul_Desc fields repeat the IO name and the module's
                                // KeyCounter, Type and CPU on every IO, so each IO carries these
                                // module values on its own object.
                                local_modulio.Modul_Desc_IO = local_modulio.Name;
                                local_modulio.Modul_Desc_KeyCounter = local_modul.KeyCounter;
                                local_modulio.Modul_Desc_Type = local_modul.Type;
                                local_modulio.Modul_Desc_CPU = local_modul.CPU;

                                // IOs are added to the module in the order they appear in the
                                // page's IO list.
                                local_modul.IOs.Add(local_modulio);
                            }

                            // Module articles are matched by MakroID, not by ComponentID. The same
                            // article row can therefore also be picked up later by a component
                            // whose ComponentID matches, and would then appear under both the
                            // module and that component.
                            List<ExcelArticle> G_M_EA_T_temp = new List<ExcelArticle>();
                            foreach (var component_article in G_M_EA_T.Where(C => C.MakroID == local_modul.MakroID).ToList())
                            {
                                ExcelArticle local_component_article = new ExcelArticle();
                                local_component_article.ArticleID = component_article.ArticleID;
                                local_component_article.MakroID = component_article.MakroID;
                                local_component_article.ComponentID = component_article.ComponentID;
                                local_component_article.PageID = component_article.PageID;
                                local_component_article.LinkID = component_article.LinkID;
                                local_component_article.Name = component_article.Name;
                                local_component_article.Description = component_article.Description;
                                local_component_article.Manufacturer_Long = component_article.Manufacturer_Long;
                                local_component_article.Manufacturer_Short = component_article.Manufacturer_Short;
                                local_component_article.Supplier = component_article.Supplier;
                                local_component_article.Group = component_article.Group;
                                local_component_article.OnSite = component_article.OnSite;
                                local_component_article.EAN = component_article.EAN;
                                local_component_article.OrderNumber = component_article.OrderNumber;
                                local_component_article.Quantity = component_article.Quantity;
                                local_component_article.Unit = component_article.Unit;
                                local_component_article.Tender_Group = component_article.Tender_Group;
                                local_component_article.Tender_Type = component_article.Tender_Type;
                                local_component_article.Tender_Short = component_article.Tender_Short;
                                local_component_article.Tender_Long = component_article.Tender_Long;
                                local_component_article.Editor = component_article.Editor;
                                local_component_article.EditorDate = component_article.EditorDate;
                                local_component_article.Creator = component_article.Creator;
                                local_component_article.CreatorDate = component_article.CreatorDate;
                                local_component_article.Mark = component_article.Mark;
                                local_component_article.File_Function_1 = component_article.File_Function_1;
                                local_component_article.File_Path_1 = component_article.File_Path_1;
                                local_component_article.File_Function_2 = component_article.File_Function_2;
                                local_component_article.File_Path_2 = component_article.File_Path_2;
                                local_component_article.File_Function_3 = component_article.File_Function_3;
                                local_component_article.File_Path_3 = component_article.File_Path_3;
                                local_component_article.File_Function_4 = component_article.File_Function_4;
                                local_component_article.File_Path_4 = component_article.File_Path_4;
                                local_component_article.FX1 = component_article.FX1;
                                local_component_article.FX2 = component_article.FX2;
                                local_component_article.FX3 = component_article.FX3;
                                local_component_article.FX4 = component_article.FX4;
                                local_component_article.FX5 = component_article.FX5;
                                local_component_article.FX6 = component_article.FX6;
                                local_component_article.FX7 = component_article.FX7;
                                local_component_article.FX8 = component_article.FX8;
                                local_component_article.FX9 = component_article.FX9;
                                local_component_article.FX10 = component_article.FX10;
                                local_component_article.FX11 = component_article.FX11;
                                local_component_article.FX12 = component_article.FX12;
                                local_component_article.FX13 = component_article.FX13;
                                local_component_article.FX14 = component_article.FX14;
                                local_component_article.FX15 = component_article.FX15;
                                local_component_article.Comment = component_article.Comment;
                                local_component_article.Note = component_article.Note;

                                // The article's KeyValues takes its context fields from the module
                                // and the page and sets every component, datapoint, wire and
                                // local-system field to an empty string, so the article carries no
                                // component, datapoint or wire identity.
                                local_component_article.keyValues = new KeyValues();
                                local_component_article.keyValues.KEY_ASP_NAME = local_modul.keyValues.KEY_ASP_NAME;
                                local_component_article.keyValues.KEY_ASP_DESCRIPTION = local_modul.keyValues.KEY_ASP_DESCRIPTION;
                                local_component_article.keyValues.KEY_PROPERTY = local_modul.keyValues.KEY_PROPERTY;
                                local_component_article.keyValues.KEY_BUILDING = local_modul.keyValues.KEY_BUILDING;
                                local_component_article.keyValues.KEY_ASP = local_modul.keyValues.KEY_ASP;
                                local_component_article.keyValues.KEY_CPU = local_modul.keyValues.KEY_CPU;
                                local_component_article.keyValues.KEY_INSTALLATION = local_modul.keyValues.KEY_INSTALLATION;
                                local_component_article.keyValues.KEY_ASSEMBLY = local_modul.keyValues.KEY_ASSEMBLY;
                                local_component_article.keyValues.KEY_SYSTEM_NAME = local_modul.keyValues.KEY_SYSTEM_NAME;
                                local_component_article.keyValues.KEY_SYSTEM_DESCRIPTION = local_modul.keyValues.KEY_SYSTEM_DESCRIPTION;
                                local_component_article.keyValues.KEY_SYSTEM = local_modul.keyValues.KEY_SYSTEM;
                                // KEY_SYSTEM_TYP is read from the page rather than from the
                                // module, because the module's own KeyValues never gets that field
                                // assigned; the page name and description are likewise read from
                                // the page and match what the module holds.
                                local_component_article.keyValues.KEY_SYSTEM_TYP = ProjectPageASP.KEY_SYSTEM_TYP;
                                local_component_article.keyValues.KEY_TYP = local_modul.keyValues.KEY_TYP;
                                local_component_article.keyValues.KEY_PAGE_NAME = ProjectPageASP.PAGE_NAME;
                                local_component_article.keyValues.KEY_PAGE_DESCRIPTION = ProjectPageASP.PAGE_DESCRIPTION;
                                local_component_article.keyValues.KEY_COMPONENT_SIGN = "";
                                local_component_article.keyValues.KEY_COMPONENT_COUNT = "";
                                local_component_article.keyValues.KEY_COMPONENT_FUNCTION = "";
                                local_component_article.keyValues.KEY_COMPONENT_ENGRAVED = "";
                                local_component_article.keyValues.KEY_COMPONENT_INSTALLATION = "";
                                local_component_article.keyValues.KEY_COMPONENT_TECHNICAL = "";
                                local_component_article.keyValues.KEY_COMPONENT_LEVEL = "";
                                local_component_article.keyValues.KEY_COMPONENT_ROOM = "";
                                local_component_article.keyValues.KEY_COMPONENT_SEGMENT = "";
                                local_component_article.keyValues.KEY_COMPONENT_MARK = "";
                                local_component_article.keyValues.KEY_DATAPOINT_SIGN = "";
                                local_component_article.keyValues.KEY_DATAPOINT_COUNTER = "";
                                local_component_article.keyValues.KEY_DATAPOINT_TYPE = "";
                                local_component_article.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                                local_component_article.keyValues.KEY_DATAPOINT_LVB = "";
                                local_component_article.keyValues.KEY_DATAPOINT_SIGNAL = "";
                                local_component_article.keyValues.KEY_DATAPOINT_FUNCTION = "";
                                local_component_article.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                                local_component_article.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                                local_component_article.keyValues.KEY_WIRE_SIGN = "";
                                local_component_article.keyValues.KEY_WIRE_COUNTER = "";
                                local_component_article.keyValues.KEY_WIRE_FUNCTION = "";
                                local_component_article.keyValues.KEY_LOCAL_SYSTEM_NAME = "";
                                local_component_article.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = "";
                                local_component_article.keyValues.KEY_LOCAL_SYSTEM = "";
                                // system_name and system_description stay empty for module
                                // articles. Only key_system and key_asp are carried over from the
                                // module, and key_component with its label is blank because the
                                // article is attached to the module rather than to a component.
                                local_component_article.system_name = "";
                                local_component_article.system_description = "";
                                local_component_article.key_system = local_modul.key_system;
                                local_component_article.key_asp = local_modul.key_asp;
                                local_component_article.key_component = "";
                                local_component_article.key_component_label = "";
                                // Source marks which page list the row came from: "Article" for
                                // rows from GetExcelArticlesPage, which go to harticles, and
                                // "AdditionalArticle" for rows from
                                // GetExcelAdditionalArticlesPage, which go to zarticles.
                                local_component_article.Source = "Article";

                                local_modul.harticles.Add(local_component_article);
                            }

                            List<ExcelArticle> G_M_EA_Additional_T_temp = new List<ExcelArticle>();
                            // Additional articles go through the same MakroID match as the regular
                            // ones but come from the page's additional-article list; apart from
                            // Source and the target collection, the copied fields and the key
                            // handling match the block above.
                            foreach (var asp_article in G_M_EA_Additional_T.Where(A => A.MakroID == local_modul.MakroID).ToList())
                            {
                                ExcelArticle local_asp_article = new ExcelArticle();
                                local_asp_article.ArticleID = asp_article.ArticleID;
                                local_asp_article.MakroID = asp_article.MakroID;
                                local_asp_article.ComponentID = asp_article.ComponentID;
                                local_asp_article.PageID = asp_article.PageID;
                                local_asp_article.LinkID = asp_article.LinkID;
                                local_asp_article.Name = asp_article.Name;
                                local_asp_article.Description = asp_article.Description;
                                local_asp_article.Manufacturer_Long = asp_article.Manufacturer_Long;
                                local_asp_article.Manufacturer_Short = asp_article.Manufacturer_Short;
                                local_asp_article.Supplier = asp_article.Supplier;
                                local_asp_article.Group = asp_article.Group;
                                local_asp_article.OnSite = asp_article.OnSite;
                                local_asp_article.EAN = asp_article.EAN;
                                local_asp_article.OrderNumber = asp_article.OrderNumber;
                                local_asp_article.Quantity = asp_article.Quantity;
                                local_asp_article.Unit = asp_article.Unit;
                                local_asp_article.Tender_Group = asp_article.Tender_Group;
                                local_asp_article.Tender_Type = asp_article.Tender_Type;
                                local_asp_article.Tender_Short = asp_article.Tender_Short;
                                local_asp_article.Tender_Long = asp_article.Tender_Long;
                                local_asp_article.Editor = asp_article.Editor;
                                local_asp_article.EditorDate = asp_article.EditorDate;
                                local_asp_article.Creator = asp_article.Creator;
                                local_asp_article.CreatorDate = asp_article.CreatorDate;
                                local_asp_article.Mark = asp_article.Mark;
                                local_asp_article.File_Function_1 = asp_article.File_Function_1;
                                local_asp_article.File_Path_1 = asp_article.File_Path_1;
                                local_asp_article.File_Function_2 = asp_article.File_Function_2;
                                local_asp_article.File_Path_2 = asp_article.File_Path_2;
                                local_asp_article.File_Function_3 = asp_article.File_Function_3;
                                local_asp_article.File_Path_3 = asp_article.File_Path_3;
                                local_asp_article.File_Function_4 = asp_article.File_Function_4;
                                local_asp_article.File_Path_4 = asp_article.File_Path_4;
                                local_asp_article.FX1 = asp_article.FX1;
                                local_asp_article.FX2 = asp_article.FX2;
                                local_asp_article.FX3 = asp_article.FX3;
                                local_asp_article.FX4 = asp_article.FX4;
                                local_asp_article.FX5 = asp_article.FX5;
                                local_asp_article.FX6 = asp_article.FX6;
                                local_asp_article.FX7 = asp_article.FX7;
                                local_asp_article.FX8 = asp_article.FX8;
                                local_asp_article.FX9 = asp_article.FX9;
                                local_asp_article.FX10 = asp_article.FX10;
                                local_asp_article.FX11 = asp_article.FX11;
                                local_asp_article.FX12 = asp_article.FX12;
                                local_asp_article.FX13 = asp_article.FX13;
                                local_asp_article.FX14 = asp_article.FX14;
                                local_asp_article.FX15 = asp_article.FX15;
                                local_asp_article.Comment = asp_article.Comment;
                                local_asp_article.Note = asp_article.Note;

                                // As for regular module articles, all component, datapoint, wire
                                // and local-system key fields are blanked, while the context from
                                // ASP name down to KEY_TYP comes from the module's KeyValues.
                                local_asp_article.keyValues = new KeyValues();
                                local_asp_article.keyValues.KEY_ASP_NAME = local_modul.keyValues.KEY_ASP_NAME;
                                local_asp_article.keyValues.KEY_ASP_DESCRIPTION = local_modul.keyValues.KEY_ASP_DESCRIPTION;
                                local_asp_article.keyValues.KEY_PROPERTY = local_modul.keyValues.KEY_PROPERTY;
                                local_asp_article.keyValues.KEY_BUILDING = local_modul.keyValues.KEY_BUILDING;
                                local_asp_article.keyValues.KEY_ASP = local_modul.keyValues.KEY_ASP;
                                local_asp_article.keyValues.KEY_CPU = local_modul.keyValues.KEY_CPU;
                                local_asp_article.keyValues.KEY_INSTALLATION = local_modul.keyValues.KEY_INSTALLATION;
                                local_asp_article.keyValues.KEY_ASSEMBLY = local_modul.keyValues.KEY_ASSEMBLY;
                                local_asp_article.keyValues.KEY_SYSTEM_NAME = local_modul.keyValues.KEY_SYSTEM_NAME;
                                local_asp_article.keyValues.KEY_SYSTEM_DESCRIPTION = local_modul.keyValues.KEY_SYSTEM_DESCRIPTION;
                                local_asp_article.keyValues.KEY_SYSTEM = local_modul.keyValues.KEY_SYSTEM;
                                // The page supplies KEY_SYSTEM_TYP, the page name and the page
                                // description for the additional article, in the same way as for
                                // the regular module articles.
                                local_asp_article.keyValues.KEY_SYSTEM_TYP = ProjectPageASP.KEY_SYSTEM_TYP;
                                local_asp_article.keyValues.KEY_TYP = local_modul.keyValues.KEY_TYP;
                                local_asp_article.keyValues.KEY_PAGE_NAME = ProjectPageASP.PAGE_NAME;
                                local_asp_article.keyValues.KEY_PAGE_DESCRIPTION = ProjectPageASP.PAGE_DESCRIPTION;
                                local_asp_article.keyValues.KEY_COMPONENT_SIGN = "";
                                local_asp_article.keyValues.KEY_COMPONENT_COUNT = "";
                                local_asp_article.keyValues.KEY_COMPONENT_FUNCTION = "";
                                local_asp_article.keyValues.KEY_COMPONENT_ENGRAVED = "";
                                local_asp_article.keyValues.KEY_COMPONENT_INSTALLATION = "";
                                local_asp_article.keyValues.KEY_COMPONENT_TECHNICAL = "";
                                local_asp_article.keyValues.KEY_COMPONENT_LEVEL = "";
                                local_asp_article.keyValues.KEY_COMPONENT_ROOM = "";
                                local_asp_article.keyValues.KEY_COMPONENT_SEGMENT = "";
                                local_asp_article.keyValues.KEY_COMPONENT_MARK = "";
                                local_asp_article.keyValues.KEY_DATAPOINT_SIGN = "";
                                local_asp_article.keyValues.KEY_DATAPOINT_COUNTER = "";
                                local_asp_article.keyValues.KEY_DATAPOINT_TYPE = "";
                                local_asp_article.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                                local_asp_article.keyValues.KEY_DATAPOINT_LVB = "";
                                local_asp_article.keyValues.KEY_DATAPOINT_SIGNAL = "";
                                local_asp_article.keyValues.KEY_DATAPOINT_FUNCTION = "";
                                local_asp_article.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                                local_asp_article.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                                local_asp_article.keyValues.KEY_WIRE_SIGN = "";
                                local_asp_article.keyValues.KEY_WIRE_COUNTER = "";
                                local_asp_article.keyValues.KEY_WIRE_FUNCTION = "";
                                local_asp_article.keyValues.KEY_LOCAL_SYSTEM_NAME = "";
                                local_asp_article.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = "";
                                local_asp_article.keyValues.KEY_LOCAL_SYSTEM = "";
                                local_asp_article.system_name = "";
                                local_asp_article.system_description = "";
                                // key_system and key_asp are the module's generated keys, so an
                                // additional module article carries the same generated keys as its
                                // module; the component key and label stay empty.
                                local_asp_article.key_system = local_modul.key_system;
                                local_asp_article.key_asp = local_modul.key_asp;
                                local_asp_article.key_component = "";
                                local_asp_article.key_component_label = "";
                                local_asp_article.Source = "AdditionalArticle";

                                // The finished article is added to zarticles only; harticles
                                // receives rows from the regular article list alone.
                                local_modul.zarticles.Add(local_asp_article);
                            }

                            List<ExcelInterface> G_M_EI_T_temp = new List<ExcelInterface>();
                            // Module interfaces are selected by comparing each interface's
                            // ComponentID with the module's MakroID; the component loop below
                            // compares the same ComponentID field with the component's
                            // ComponentID, so one interface row can match both a module and a
                            // component.
                            foreach (var modul_interface in G_M_EI_T.Where(I => I.ComponentID == local_modul.MakroID).ToList())
                            {
                                ExcelInterface local_modul_interface = new ExcelInterface();
                                local_modul_interface.InterfaceID = modul_interface.InterfaceID;
                                local_modul_interface.ComponentID = modul_interface.ComponentID;
                                local_modul_interface.PageID = modul_interface.PageID;
                                local_modul_interface.Key = modul_interface.Key;
                                local_modul_interface.Counter = modul_interface.Counter;
                                local_modul_interface.Alias = modul_interface.Alias;
                                local_modul_interface.Type = modul_interface.Type;
                                local_modul_interface.Protocol = modul_interface.Protocol;
                                local_modul_interface.Address = modul_interface.Address;
                                local_modul_interface.HardwareAddress = modul_interface.HardwareAddress;
                                local_modul_interface.Gateway = modul_interface.Gateway;
                                local_modul_interface.Domainnamesystem_1 = modul_interface.Domainnamesystem_1;
                                local_modul_interface.Domainnamesystem_2 = modul_interface.Domainnamesystem_2;
                                local_modul_interface.Subnetmask = modul_interface.Subnetmask;
                                local_modul_interface.Ports = modul_interface.Ports;
                                local_modul_interface.Options = modul_interface.Options;
                                local_modul_interface.Tag = modul_interface.Tag;
                                local_modul_interface.Login = modul_interface.Login;
                                local_modul_interface.Group = modul_interface.Group;
                                local_modul_interface.Comment = modul_interface.Comment;
                                local_modul_interface.Note = modul_interface.Note;
                                local_modul_interface.Mark = modul_interface.Mark;
                                // KeyCounter combines the interface Key and Counter with +, like
                                // the module's KeyCounter, while key_interface is left empty; no
                                // interface key builder is called anywhere in this method.
                                local_modul_interface.KeyCounter = modul_interface.Key + modul_interface.Counter;
                                local_modul_interface.key_interface = "";

                                // The interface KeyValues follows the module-article pattern:
                                // context from the module and page, and every component,
                                // datapoint, wire and local-system field empty.
                                local_modul_interface.keyValues = new KeyValues();
                                local_modul_interface.keyValues.KEY_ASP_NAME = local_modul.keyValues.KEY_ASP_NAME;
                                local_modul_interface.keyValues.KEY_ASP_DESCRIPTION = local_modul.keyValues.KEY_ASP_DESCRIPTION;
                                local_modul_interface.keyValues.KEY_PROPERTY = local_modul.keyValues.KEY_PROPERTY;
                                local_modul_interface.keyValues.KEY_BUILDING = local_modul.keyValues.KEY_BUILDING;
                                local_modul_interface.keyValues.KEY_ASP = local_modul.keyValues.KEY_ASP;
                                local_modul_interface.keyValues.KEY_CPU = local_modul.keyValues.KEY_CPU;
                                local_modul_interface.keyValues.KEY_INSTALLATION = local_modul.keyValues.KEY_INSTALLATION;
                                local_modul_interface.keyValues.KEY_ASSEMBLY = local_modul.keyValues.KEY_ASSEMBLY;
                                local_modul_interface.keyValues.KEY_SYSTEM_NAME = local_modul.keyValues.KEY_SYSTEM_NAME;
                                local_modul_interface.keyValues.KEY_SYSTEM_DESCRIPTION = local_modul.keyValues.KEY_SYSTEM_DESCRIPTION;
                                local_modul_interface.keyValues.KEY_SYSTEM = local_modul.keyValues.KEY_SYSTEM;
                                local_modul_interface.keyValues.KEY_SYSTEM_TYP = ProjectPageASP.KEY_SYSTEM_TYP;
                                local_modul_interface.keyValues.KEY_TYP = local_modul.keyValues.KEY_TYP;
                                local_modul_interface.keyValues.KEY_PAGE_NAME = ProjectPageASP.PAGE_NAME;
                                local_modul_interface.keyValues.KEY_PAGE_DESCRIPTION = ProjectPageASP.PAGE_DESCRIPTION;
                                local_modul_interface.keyValues.KEY_COMPONENT_SIGN = "";
                                local_modul_interface.keyValues.KEY_COMPONENT_COUNT = "";
                                local_modul_interface.keyValues.KEY_COMPONENT_FUNCTION = "";
                                local_modul_interface.keyValues.KEY_COMPONENT_ENGRAVED = "";
                                local_modul_interface.keyValues.KEY_COMPONENT_INSTALLATION = "";
                                local_modul_interface.keyValues.KEY_COMPONENT_TECHNICAL = "";
                                local_modul_interface.keyValues.KEY_COMPONENT_LEVEL = "";
                                local_modul_interface.keyValues.KEY_COMPONENT_ROOM = "";
                                local_modul_interface.keyValues.KEY_COMPONENT_SEGMENT = "";
                                local_modul_interface.keyValues.KEY_COMPONENT_MARK = "";
                                local_modul_interface.keyValues.KEY_DATAPOINT_SIGN = "";
                                local_modul_interface.keyValues.KEY_DATAPOINT_COUNTER = "";
                                local_modul_interface.keyValues.KEY_DATAPOINT_TYPE = "";
                                local_modul_interface.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                                local_modul_interface.keyValues.KEY_DATAPOINT_LVB = "";
                                local_modul_interface.keyValues.KEY_DATAPOINT_SIGNAL = "";
                                local_modul_interface.keyValues.KEY_DATAPOINT_FUNCTION = "";
                                local_modul_interface.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                                local_modul_interface.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                                local_modul_interface.keyValues.KEY_WIRE_SIGN = "";
                                local_modul_interface.keyValues.KEY_WIRE_COUNTER = "";
                                local_modul_interface.keyValues.KEY_WIRE_FUNCTION = "";
                                local_modul_interface.keyValues.KEY_LOCAL_SYSTEM_NAME = "";
                                local_modul_interface.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = "";
                                local_modul_interface.keyValues.KEY_LOCAL_SYSTEM = "";
                                // system_name and system_description are empty for module
                                // interfaces, and key_system and key_asp are the module's
                                // generated keys; the component key fields are blank.
                                local_modul_interface.system_description = "";
                                local_modul_interface.key_system = local_modul.key_system;
                                local_modul_interface.key_asp = local_modul.key_asp;
                                local_modul_interface.system_name = "";
                                local_modul_interface.key_component = "";
                                local_modul_interface.key_component_label = "";

                                // interfaces collects only the interface rows matched through
                                // MakroID for this module, in the order of the page's interface
                                // list.
                                local_modul.interfaces.Add(local_modul_interface);
                            }
                            // The module is added to excel_asp only after its IOs, articles and
                            // interfaces are attached, so every module in the result is complete
                            // at the moment it is added.
                            excel_asp.moduls.Add(local_modul);
                        }

                        // Components are rebuilt one by one in the order the database returned
                        // them. Each component is finished completely, including its plain and
                        // scored datapoint lists, wires, interfaces and articles, before it is
                        // added to excel_asp.components.
                        foreach (var component in G_M_EC_T)
                        {
                            ExcelComponent local_component = new ExcelComponent();
                            local_component.PageID = component.PageID;
                            local_component.ComponentID = component.ComponentID;
                            local_component.MakroID = component.MakroID;
                            local_component.Key = component.Key;
                            local_component.Counter = component.Counter;
                            local_component.Function = component.Function;
                            local_component.Installation = component.Installation;
                            local_component.TechnicalSpecification = component.TechnicalSpecification;
                            local_component.Level = component.Level;
                            local_component.Room = component.Room;
                            local_component.Segment = component.Segment;
                            // The page's level and room replace the component's own only on pages
                            // whose KEY_SYSTEM_TYP is exactly "SchemaRoom", and a page value of
                            // "%" keeps the component value. Example: page KEY_LEVEL "L1" with
                            // component Level "L2" gives "L1"; page KEY_LEVEL "%" gives "L2".
                            // Other system types keep the values copied just above.
                            if (ProjectPageASP.KEY_SYSTEM_TYP == "SchemaRoom")
                            {
                                local_component.Level = ProjectPageASP.KEY_LEVEL == "%" ? component.Level : ProjectPageASP.KEY_LEVEL;
                                local_component.Room = ProjectPageASP.KEY_ROOM == "%" ? component.Room : ProjectPageASP.KEY_ROOM;
                            }
                            // Engraved, Mark, FunctionPlace and Symbol are copied unchanged;
                            // unlike level and room they are never overridden by page values.
                            local_component.Engraved = component.Engraved;
                            local_component.Mark = component.Mark;
                            local_component.FunctionPlace = component.FunctionPlace;
                            local_component.Symbol = component.Symbol;
                            local_component.Local_System_Key = component.Local_System_Key;
                            local_component.Local_System_Description = component.Local_System_Description;
                            local_component.Local_System_Name = component.Local_System_Name;
                            local_component.BusDevice = component.BusDevice;
                            local_component.BusAddress = component.BusAddress;

                            //KeyValues
                            local_component.keyValues = new KeyValues();
                            // The page supplies the context keys from ASP name down to page
                            // description, exactly as for modules, and the component-specific
                            // fields follow.
                            local_component.keyValues.KEY_ASP_NAME = ProjectPageASP.KEY_ASP_NAME;
                            local_component.keyValues.KEY_ASP_DESCRIPTION = ProjectPageASP.KEY_ASP_DESCRIPTION;
                            local_component.keyValues.KEY_PROPERTY = ProjectPageASP.KEY_PROPERTY;
                            local_component.keyValues.KEY_BUILDING = ProjectPageASP.KEY_BUILDING;
                            local_component.keyValues.KEY_ASP = ProjectPageASP.KEY_ASP;
                            local_component.keyValues.KEY_CPU = ProjectPageASP.KEY_CPU;
                            local_component.keyValues.KEY_INSTALLATION = ProjectPageASP.KEY_INSTALLATION;
                            local_component.keyValues.KEY_ASSEMBLY = ProjectPageASP.KEY_ASSEMBLY;
                            local_component.keyValues.KEY_SYSTEM_NAME = ProjectPageASP.KEY_SYSTEM_NAME;
                            local_component.keyValues.KEY_SYSTEM_DESCRIPTION = ProjectPageASP.KEY_SYSTEM_DESCRIPTION;
                            local_component.keyValues.KEY_SYSTEM = ProjectPageASP.KEY_SYSTEM;
                            local_component.keyValues.KEY_SYSTEM_TYP = ProjectPageASP.KEY_SYSTEM_TYP;
                            local_component.keyValues.KEY_TYP = ProjectPageASP.KEY_TYP;
                            local_component.keyValues.KEY_PAGE_NAME = ProjectPageASP.PAGE_NAME;
                            local_component.keyValues.KEY_PAGE_DESCRIPTION = ProjectPageASP.PAGE_DESCRIPTION;

                            // The component fields come from the database row except level and
                            // room, which use local_component after the SchemaRoom override, so
                            // the keys built from this set carry the page's level and room
                            // wherever that override applied.
                            local_component.keyValues.KEY_COMPONENT_SIGN = component.Key;
                            local_component.keyValues.KEY_COMPONENT_COUNT = component.Counter;
                            local_component.keyValues.KEY_COMPONENT_FUNCTION = component.Function;
                            local_component.keyValues.KEY_COMPONENT_ENGRAVED = component.Engraved;
                            local_component.keyValues.KEY_COMPONENT_INSTALLATION = component.Installation;
                            local_component.keyValues.KEY_COMPONENT_FUNCTIONPLACE = component.FunctionPlace;
                            local_component.keyValues.KEY_COMPONENT_SYMBOL = component.Symbol;
                            local_component.keyValues.KEY_COMPONENT_TECHNICAL = component.TechnicalSpecification;
                            local_component.keyValues.KEY_COMPONENT_LEVEL = local_component.Level;
                            local_component.keyValues.KEY_COMPONENT_ROOM = local_component.Room;
                            local_component.keyValues.KEY_COMPONENT_SEGMENT = component.Segment;
                            local_component.keyValues.KEY_COMPONENT_MARK = component.Mark;

                            // Datapoint fields are blank at component level; each datapoint pass
                            // fills them on its own KeyValues. The KEY_WIRE_ fields are not
                            // assigned here at all, so they keep whatever KeyValues starts with.
                            local_component.keyValues.KEY_DATAPOINT_SIGN = "";
                            local_component.keyValues.KEY_DATAPOINT_COUNTER = "";
                            local_component.keyValues.KEY_DATAPOINT_TYPE = "";
                            local_component.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                            local_component.keyValues.KEY_DATAPOINT_LVB = "";
                            local_component.keyValues.KEY_DATAPOINT_SIGNAL = "";
                            local_component.keyValues.KEY_DATAPOINT_FUNCTION = "";
                            local_component.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                            local_component.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                            // The component's local system name, description and key go into the
                            // KEY_LOCAL_ fields; they take the place of the page system when the
                            // page's KEY_SYSTEM is "%".
                            local_component.keyValues.KEY_LOCAL_SYSTEM_NAME = component.Local_System_Name;
                            local_component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = component.Local_System_Description;
                            local_component.keyValues.KEY_LOCAL_SYSTEM = component.Local_System_Key;
                            // The component key and its label are built here, before the "%" check
                            // below replaces KEY_SYSTEM_NAME and KEY_SYSTEM_DESCRIPTION; they
                            // therefore receive the page's system name and description, while
                            // key_system and key_asp further down receive the values after the
                            // replacement.
                            local_component.key_component = if_key.Create_Component_Key(local_component.keyValues);
                            local_component.key_component_label = if_key.Create_Component_Label_Key(local_component.keyValues);

                            // A page KEY_SYSTEM of "%" lets each component bring its own system:
                            // its local system name and description become system_name and
                            // system_description and also overwrite KEY_SYSTEM_NAME and
                            // KEY_SYSTEM_DESCRIPTION in its KeyValues. Example: page KEY_SYSTEM
                            // "%" and Local_System_Name "S2" give system_name "S2".
                            if (local_component.keyValues.KEY_SYSTEM == "%")
                            {
                                local_component.system_name = local_component.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                local_component.system_description = local_component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                                local_component.keyValues.KEY_SYSTEM_NAME = local_component.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                local_component.keyValues.KEY_SYSTEM_DESCRIPTION = local_component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                                local_component.keyValues.KEY_SYSTEM = local_component.keyValues.KEY_SYSTEM;
                            }
                            else
                            {
                                // For any other KEY_SYSTEM the page's system name and description
                                // are used, and the component's local system values remain only in
                                // the KEY_LOCAL_ fields.
                                local_component.system_name = local_component.keyValues.KEY_SYSTEM_NAME;
                                local_component.system_description = local_component.keyValues.KEY_SYSTEM_DESCRIPTION;
                            }

                            // Both keys are built after the "%" handling, so with KEY_SYSTEM "%"
                            // they receive the component's local system name and description.
                            // Datapoints, wires, interfaces and articles copy these two keys
                            // instead of building their own.
                            local_component.key_system = if_key.Create_System_Key(local_component.keyValues);
                            local_component.key_asp = if_key.Create_ASPISP_Key(local_component.keyValues);

                            // Generate datapoints
                            List<ExcelDatapoint> G_M_ED_T_temp = new List<ExcelDatapoint>();
                            // The datapoints of this component are selected once and then walked
                            // four times: a plain copy into datapoints, then scored copies into
                            // datapoints05, datapoints05BW and datapoints21, each copy with its
                            // own KeyValues instance.
                            G_M_ED_T_temp = G_M_ED_T.Where(D => D.ComponentID == local_component.ComponentID).ToList();

                            // First pass: a plain copy of each datapoint with its keys but without
                            // any VDI scoring.
                            foreach (var datapoint in G_M_ED_T_temp)
                            {
                                ExcelDatapoint datapoint_temp = new ExcelDatapoint();
                                datapoint_temp.DatapointID = datapoint.DatapointID;
                                datapoint_temp.ComponentID = datapoint.ComponentID;
                                datapoint_temp.PageID = datapoint.PageID;
                                datapoint_temp.Type = datapoint.Type;
                                datapoint_temp.Communication = datapoint.Communication;
                                datapoint_temp.Key = datapoint.Key;
                                datapoint_temp.Counter = datapoint.Counter;
                                datapoint_temp.Signal = datapoint.Signal;
                                datapoint_temp.LVB = datapoint.LVB;
                                datapoint_temp.Function = datapoint.Function;
                                datapoint_temp.FunctionShort = datapoint.FunctionShort;
                                datapoint_temp.FunctionLong = datapoint.FunctionLong;
                                datapoint_temp.Note = datapoint.Note;
                                datapoint_temp.Comment = datapoint.Comment;
                                datapoint_temp.Function_Source = datapoint.Function_Source;
                                datapoint_temp.Function_Name = datapoint.Function_Name;
                                datapoint_temp.Function_Note = datapoint.Function_Note;
                                datapoint_temp.MakroID = datapoint.MakroID;
                                datapoint_temp.Mark = datapoint.Mark;
                                datapoint_temp.Hidden = datapoint.Hidden;
                                datapoint_temp.Option = datapoint.Option;
                                // Each datapoint gets its own KeyValues, filled from the
                                // component's KeyValues after the system handling, so with a "%"
                                // page system KEY_SYSTEM_NAME here already holds the local system
                                // name.
                                datapoint_temp.keyValues = new KeyValues();
                                datapoint_temp.keyValues.KEY_ASP_NAME = local_component.keyValues.KEY_ASP_NAME;
                                datapoint_temp.keyValues.KEY_ASP_DESCRIPTION = local_component.keyValues.KEY_ASP_DESCRIPTION;
                                datapoint_temp.keyValues.KEY_PROPERTY = local_component.keyValues.KEY_PROPERTY;
                                datapoint_temp.keyValues.KEY_BUILDING = local_component.keyValues.KEY_BUILDING;
                                datapoint_temp.keyValues.KEY_ASP = local_component.keyValues.KEY_ASP;
                                datapoint_temp.keyValues.KEY_CPU = local_component.keyValues.KEY_CPU;
                                datapoint_temp.keyValues.KEY_INSTALLATION = local_component.keyValues.KEY_INSTALLATION;
                                datapoint_temp.keyValues.KEY_ASSEMBLY = local_component.keyValues.KEY_ASSEMBLY;
                                datapoint_temp.keyValues.KEY_SYSTEM_NAME = local_component.keyValues.KEY_SYSTEM_NAME;
                                datapoint_temp.keyValues.KEY_SYSTEM_DESCRIPTION = local_component.keyValues.KEY_SYSTEM_DESCRIPTION;
                                datapoint_temp.keyValues.KEY_SYSTEM = local_component.keyValues.KEY_SYSTEM;
                                // KEY_SYSTEM_TYP is read from the page again rather than from the
                                // component, which holds the same page value.
                                datapoint_temp.keyValues.KEY_SYSTEM_TYP = ProjectPageASP.KEY_SYSTEM_TYP;
                                datapoint_temp.keyValues.KEY_TYP = local_component.keyValues.KEY_TYP;
                                datapoint_temp.keyValues.KEY_PAGE_NAME = local_component.keyValues.KEY_PAGE_NAME;
                                datapoint_temp.keyValues.KEY_PAGE_DESCRIPTION = local_component.keyValues.KEY_PAGE_DESCRIPTION;

                                datapoint_temp.keyValues.KEY_COMPONENT_SIGN = local_component.keyValues.KEY_COMPONENT_SIGN;
                                datapoint_temp.keyValues.KEY_COMPONENT_COUNT = local_component.keyValues.KEY_COMPONENT_COUNT;
                                datapoint_temp.keyValues.KEY_COMPONENT_FUNCTION = local_component.keyValues.KEY_COMPONENT_FUNCTION;
                                datapoint_temp.keyValues.KEY_COMPONENT_ENGRAVED = local_component.keyValues.KEY_COMPONENT_ENGRAVED;
                                datapoint_temp.keyValues.KEY_COMPONENT_INSTALLATION = local_component.keyValues.KEY_COMPONENT_INSTALLATION;
                                datapoint_temp.keyValues.KEY_COMPONENT_FUNCTIONPLACE = local_component.keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                datapoint_temp.keyValues.KEY_COMPONENT_SYMBOL = local_component.keyValues.KEY_COMPONENT_SYMBOL;
                                datapoint_temp.keyValues.KEY_COMPONENT_TECHNICAL = local_component.keyValues.KEY_COMPONENT_TECHNICAL;
                                datapoint_temp.keyValues.KEY_COMPONENT_LEVEL = local_component.keyValues.KEY_COMPONENT_LEVEL;
                                datapoint_temp.keyValues.KEY_COMPONENT_ROOM = local_component.keyValues.KEY_COMPONENT_ROOM;
                                datapoint_temp.keyValues.KEY_COMPONENT_SEGMENT = local_component.keyValues.KEY_COMPONENT_SEGMENT;
                                datapoint_temp.keyValues.KEY_COMPONENT_MARK = local_component.keyValues.KEY_COMPONENT_MARK;

                                // These fields come from the datapoint row itself; they are the
                                // only part of the KeyValues that differs between datapoints of
                                // the same component.
                                datapoint_temp.keyValues.KEY_DATAPOINT_SIGN = datapoint.Key;
                                datapoint_temp.keyValues.KEY_DATAPOINT_COUNTER = datapoint.Counter;
                                datapoint_temp.keyValues.KEY_DATAPOINT_TYPE = datapoint.Type;
                                datapoint_temp.keyValues.KEY_DATAPOINT_COMMUNICATION = datapoint.Communication;
                                datapoint_temp.keyValues.KEY_DATAPOINT_LVB = datapoint.LVB;
                                datapoint_temp.keyValues.KEY_DATAPOINT_SIGNAL = datapoint.Signal;
                                datapoint_temp.keyValues.KEY_DATAPOINT_FUNCTION = datapoint.Function;
                                datapoint_temp.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = datapoint.FunctionShort;
                                datapoint_temp.keyValues.KEY_DATAPOINT_FUNCTION_LONG = datapoint.FunctionLong;
                                datapoint_temp.keyValues.KEY_LOCAL_SYSTEM_NAME = local_component.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                datapoint_temp.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = local_component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                                datapoint_temp.keyValues.KEY_LOCAL_SYSTEM = local_component.keyValues.KEY_LOCAL_SYSTEM;
                                // The datapoint key and label are the only keys generated per
                                // datapoint; the system, ASP and component keys below are copied
                                // from the component.
                                datapoint_temp.key_datapoint = if_key.Create_Datapoint_Key(datapoint_temp.keyValues);
                                datapoint_temp.key_datapoint_label = if_key.Create_Datapoint_Label_Key(datapoint_temp.keyValues);
                                datapoint_temp.system_name = local_component.system_name;
                                datapoint_temp.system_description = local_component.system_description;
                                datapoint_temp.key_system = local_component.key_system;
                                datapoint_temp.key_asp = local_component.key_asp;
                                datapoint_temp.key_component = local_component.key_component;
                                datapoint_temp.key_component_label = local_component.key_component_label;
                                // The modul_ fields start as empty strings; no step in this method
                                // links a datapoint to a module, so they stay empty in the result
                                // built here.
                                datapoint_temp.modul_CPU = "";
                                datapoint_temp.modul_Key = "";
                                datapoint_temp.modul_IO = "";
                                datapoint_temp.modul_IO_Description = "";
                                datapoint_temp.modul_Typ = "";
                                // datapoints receives one entry per datapoint row, in the same
                                // order as the three scored lists, since every pass walks the same
                                // G_M_ED_T_temp list.
                                local_component.datapoints.Add(datapoint_temp);
                            }

                            // Second pass: F_List_2005 scoring. Each datapoint gets VDI_ flags
                            // derived from its Type and communication, then the fields of the
                            // matching function-list entry are summed into or copied over those
                            // flags.
                            foreach (var datapoint in G_M_ED_T_temp)
                            {
                                //F_List_2005
                                DatapointFL05 datapoint_temp_fl05 = new DatapointFL05();
                                // Hidden and Option, copied in the plain pass, are not copied to
                                // DatapointFL05.
                                datapoint_temp_fl05.DatapointID = datapoint.DatapointID;
                                datapoint_temp_fl05.ComponentID = datapoint.ComponentID;
                                datapoint_temp_fl05.PageID = datapoint.PageID;
                                datapoint_temp_fl05.Type = datapoint.Type;
                                datapoint_temp_fl05.Communication = datapoint.Communication;
                                datapoint_temp_fl05.Key = datapoint.Key;
                                datapoint_temp_fl05.Counter = datapoint.Counter;
                                datapoint_temp_fl05.Signal = datapoint.Signal;
                                datapoint_temp_fl05.LVB = datapoint.LVB;
                                datapoint_temp_fl05.Function = datapoint.Function;
                                datapoint_temp_fl05.FunctionShort = datapoint.FunctionShort;
                                datapoint_temp_fl05.FunctionLong = datapoint.FunctionLong;
                                datapoint_temp_fl05.Note = datapoint.Note;
                                datapoint_temp_fl05.Comment = datapoint.Comment;
                                datapoint_temp_fl05.Function_Source = datapoint.Function_Source;
                                datapoint_temp_fl05.Function_Name = datapoint.Function_Name;
                                datapoint_temp_fl05.Function_Note = datapoint.Function_Note;
                                datapoint_temp_fl05.MakroID = datapoint.MakroID;
                                datapoint_temp_fl05.Mark = datapoint.Mark;
                                // The KeyValues is filled exactly as in the plain pass, field for
                                // field, so the scored copy carries the same key inputs as the
                                // plain copy of the same datapoint.
                                datapoint_temp_fl05.keyValues = new KeyValues();
                                datapoint_temp_fl05.keyValues.KEY_ASP_NAME = local_component.keyValues.KEY_ASP_NAME;
                                datapoint_temp_fl05.keyValues.KEY_ASP_DESCRIPTION = local_component.keyValues.KEY_ASP_DESCRIPTION;
                                datapoint_temp_fl05.keyValues.KEY_PROPERTY = local_component.keyValues.KEY_PROPERTY;
                                datapoint_temp_fl05.keyValues.KEY_BUILDING = local_component.keyValues.KEY_BUILDING;
                                datapoint_temp_fl05.keyValues.KEY_ASP = local_component.keyValues.KEY_ASP;
                                datapoint_temp_fl05.keyValues.KEY_CPU = local_component.keyValues.KEY_CPU;
                                datapoint_temp_fl05.keyValues.KEY_INSTALLATION = local_component.keyValues.KEY_INSTALLATION;
                                datapoint_temp_fl05.keyValues.KEY_ASSEMBLY = local_component.keyValues.KEY_ASSEMBLY;
                                datapoint_temp_fl05.keyValues.KEY_SYSTEM_NAME = local_component.keyValues.KEY_SYSTEM_NAME;
                                datapoint_temp_fl05.keyValues.KEY_SYSTEM_DESCRIPTION = local_component.keyValues.KEY_SYSTEM_DESCRIPTION;
                                datapoint_temp_fl05.keyValues.KEY_SYSTEM = local_component.keyValues.KEY_SYSTEM;
                                datapoint_temp_fl05.keyValues.KEY_SYSTEM_TYP = ProjectPageASP.KEY_SYSTEM_TYP;
                                datapoint_temp_fl05.keyValues.KEY_TYP = local_component.keyValues.KEY_TYP;
                                datapoint_temp_fl05.keyValues.KEY_PAGE_NAME = local_component.keyValues.KEY_PAGE_NAME;
                                datapoint_temp_fl05.keyValues.KEY_PAGE_DESCRIPTION = local_component.keyValues.KEY_PAGE_DESCRIPTION;

                                datapoint_temp_fl05.keyValues.KEY_COMPONENT_SIGN = local_component.keyValues.KEY_COMPONENT_SIGN;
                                datapoint_temp_fl05.keyValues.KEY_COMPONENT_COUNT = local_component.keyValues.KEY_COMPONENT_COUNT;
                                datapoint_temp_fl05.keyValues.KEY_COMPONENT_FUNCTION = local_component.keyValues.KEY_COMPONENT_FUNCTION;
                                datapoint_temp_fl05.keyValues.KEY_COMPONENT_ENGRAVED = local_component.keyValues.KEY_COMPONENT_ENGRAVED;
                                datapoint_temp_fl05.keyValues.KEY_COMPONENT_INSTALLATION = local_component.keyValues.KEY_COMPONENT_INSTALLATION;
                                datapoint_temp_fl05.keyValues.KEY_COMPONENT_FUNCTIONPLACE = local_component.keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                datapoint_temp_fl05.keyValues.KEY_COMPONENT_SYMBOL = local_component.keyValues.KEY_COMPONENT_SYMBOL;
                                datapoint_temp_fl05.keyValues.KEY_COMPONENT_TECHNICAL = local_component.keyValues.KEY_COMPONENT_TECHNICAL;
                                datapoint_temp_fl05.keyValues.KEY_COMPONENT_LEVEL = local_component.keyValues.KEY_COMPONENT_LEVEL;
                                datapoint_temp_fl05.keyValues.KEY_COMPONENT_ROOM = local_component.keyValues.KEY_COMPONENT_ROOM;
                                datapoint_temp_fl05.keyValues.KEY_COMPONENT_SEGMENT = local_component.keyValues.KEY_COMPONENT_SEGMENT;
                                datapoint_temp_fl05.keyValues.KEY_COMPONENT_MARK = local_component.keyValues.KEY_COMPONENT_MARK;

                                datapoint_temp_fl05.keyValues.KEY_DATAPOINT_SIGN = datapoint.Key;
                                datapoint_temp_fl05.keyValues.KEY_DATAPOINT_COUNTER = datapoint.Counter;
                                datapoint_temp_fl05.keyValues.KEY_DATAPOINT_TYPE = datapoint.Type;
                                datapoint_temp_fl05.keyValues.KEY_DATAPOINT_COMMUNICATION = datapoint.Communication;
                                datapoint_temp_fl05.keyValues.KEY_DATAPOINT_LVB = datapoint.LVB;
                                datapoint_temp_fl05.keyValues.KEY_DATAPOINT_SIGNAL = datapoint.Signal;
                                datapoint_temp_fl05.keyValues.KEY_DATAPOINT_FUNCTION = datapoint.Function;
                                datapoint_temp_fl05.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = datapoint.FunctionShort;
                                datapoint_temp_fl05.keyValues.KEY_DATAPOINT_FUNCTION_LONG = datapoint.FunctionLong;
                                datapoint_temp_fl05.keyValues.KEY_LOCAL_SYSTEM_NAME = local_component.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                datapoint_temp_fl05.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = local_component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                                datapoint_temp_fl05.keyValues.KEY_LOCAL_SYSTEM = local_component.keyValues.KEY_LOCAL_SYSTEM;
                                // The datapoint's Communication is looked up by Name in
                                // G_DropCache.G.Datapoint_Communication. With no entry of that
                                // name no flags are set, and with several entries of the same name
                                // the first one decides.
                                if (G_DropCache.G.Datapoint_Communication.Any(C => C.Name == datapoint_temp_fl05.Communication))
                                {
                                    DropCommunicationCache temp_communication = G_DropCache.G.Datapoint_Communication.First(C => C.Name == datapoint_temp_fl05.Communication);
                                    // Datapoints of Type "VDI" and those whose Communication is
                                    // "??" get no flags from their type, even when the
                                    // communication name is found in the cache.
                                    if ((datapoint_temp_fl05.Type != "VDI") && (datapoint_temp_fl05.Communication != "??"))
                                    {
                                        // "hardware" communication sets one group-1 flag to "1"
                                        // from the Type: BO or MO set VDI_1_1, AO sets VDI_1_2, BI
                                        // or MI set VDI_1_3, ZE sets VDI_1_4 and AI sets VDI_1_5.
                                        // Any other Type sets nothing.
                                        if (temp_communication.Function == "hardware")
                                        {
                                            if ((datapoint_temp_fl05.Type == "BI") || (datapoint_temp_fl05.Type == "MI")) datapoint_temp_fl05.VDI_1_3 = "1";
                                            if ((datapoint_temp_fl05.Type == "BO") || (datapoint_temp_fl05.Type == "MO")) datapoint_temp_fl05.VDI_1_1 = "1";
                                            if ((datapoint_temp_fl05.Type == "ZE")) datapoint_temp_fl05.VDI_1_4 = "1";
                                            if ((datapoint_temp_fl05.Type == "AI")) datapoint_temp_fl05.VDI_1_5 = "1";
                                            if ((datapoint_temp_fl05.Type == "AO")) datapoint_temp_fl05.VDI_1_2 = "1";
                                        }
                                        // "software" communication uses the same Type mapping on
                                        // group 2, VDI_2_1 to VDI_2_5. A cache Function other than
                                        // "hardware" or "software" leaves all flags unset.
                                        if (temp_communication.Function == "software")
                                        {
                                            if ((datapoint_temp_fl05.Type == "BI") || (datapoint_temp_fl05.Type == "MI")) datapoint_temp_fl05.VDI_2_3 = "1";
                                            if ((datapoint_temp_fl05.Type == "BO") || (datapoint_temp_fl05.Type == "MO")) datapoint_temp_fl05.VDI_2_1 = "1";
                                            if ((datapoint_temp_fl05.Type == "ZE")) datapoint_temp_fl05.VDI_2_4 = "1";
                                            if ((datapoint_temp_fl05.Type == "AI")) datapoint_temp_fl05.VDI_2_5 = "1";
                                            if ((datapoint_temp_fl05.Type == "AO")) datapoint_temp_fl05.VDI_2_2 = "1";
                                        }
                                    }
                                }

                                // S_KEY_DATAPOINT and its label, and the component key and its
                                // label, are all built from this datapoint's own KeyValues.
                                datapoint_temp_fl05.S_KEY_DATAPOINT = if_key.Create_Datapoint_Key(datapoint_temp_fl05.keyValues);
                                datapoint_temp_fl05.S_KEY_DATAPOINT_LABEL = if_key.Create_Datapoint_Label_Key(datapoint_temp_fl05.keyValues);
                                datapoint_temp_fl05.S_KEY_COMPONENT = if_key.Create_Component_Key(datapoint_temp_fl05.keyValues);
                                datapoint_temp_fl05.S_KEY_COMPONENT_LABEL = if_key.Create_Component_Label_Key(datapoint_temp_fl05.keyValues);
                                // S_KEY_SYSTEM follows the same "%" rule as the component: the
                                // local system name and description when the page system is "%",
                                // the page system name and description otherwise.
                                if (datapoint_temp_fl05.keyValues.KEY_SYSTEM == "%")
                                {
                                    datapoint_temp_fl05.S_KEY_SYSTEM = datapoint_temp_fl05.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                    datapoint_temp_fl05.S_KEY_SYSTEM_DESCRIPTION = datapoint_temp_fl05.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                                }
                                else
                                {
                                    datapoint_temp_fl05.S_KEY_SYSTEM = datapoint_temp_fl05.keyValues.KEY_SYSTEM_NAME;
                                    datapoint_temp_fl05.S_KEY_SYSTEM_DESCRIPTION = datapoint_temp_fl05.keyValues.KEY_SYSTEM_DESCRIPTION;
                                }
                                // key_datapoint and key_datapoint_label come from the same builder
                                // calls on the same KeyValues as S_KEY_DATAPOINT and its label
                                // just above.
                                datapoint_temp_fl05.key_datapoint = if_key.Create_Datapoint_Key(datapoint_temp_fl05.keyValues);
                                datapoint_temp_fl05.key_datapoint_label = if_key.Create_Datapoint_Label_Key(datapoint_temp_fl05.keyValues);
                                datapoint_temp_fl05.system_name = local_component.system_name;
                                datapoint_temp_fl05.system_description = local_component.system_description;
                                datapoint_temp_fl05.key_system = local_component.key_system;
                                datapoint_temp_fl05.key_asp = local_component.key_asp;
                                datapoint_temp_fl05.key_component = local_component.key_component;
                                datapoint_temp_fl05.key_component_label = local_component.key_component_label;
                                // VDI_Key and VDI_Label repeat the S_KEY datapoint key and label;
                                // VDI_Note is reset to empty and only gets text when a
                                // function-list entry is found.
                                datapoint_temp_fl05.VDI_Key = datapoint_temp_fl05.S_KEY_DATAPOINT;
                                datapoint_temp_fl05.VDI_Label = datapoint_temp_fl05.S_KEY_DATAPOINT_LABEL;
                                datapoint_temp_fl05.VDI_Note = "";

                                // int_first and int_second are reused by every summing step in the
                                // switch; each step sets them back to zero before parsing.
                                int int_first;
                                int int_second;
                                // Function_Source picks the list: "Local", "Server" or "Project",
                                // matched exactly and case-sensitively. Any other value, including
                                // null or an empty string, goes to the default branch and flags
                                // the datapoint with VDI_Warning "!!".
                                switch (datapoint_temp_fl05.Function_Source)
                                {
                                    case "Local":
                                        // The entry is found by exact Name match with
                                        // Function_Name. The Count check runs before First, so
                                        // First cannot throw here; if several entries share the
                                        // name, the first one in the list is used.
                                        if (S_F_List_Local_2005.Where(F => F.Name == datapoint_temp_fl05.Function_Name).Count() > 0)
                                        {
                                            IF_FUNCTIONLIST.F_List_2005 functionlist = S_F_List_Local_2005.First(F => F.Name == datapoint_temp_fl05.Function_Name);
                                            int_first = 0;
                                            int_second = 0;
                                            // int.TryParse leaves its out value at 0 when the text
                                            // is null, empty or not a whole number, so a blank
                                            // VDI_ field adds nothing to the sum.
                                            int.TryParse(datapoint_temp_fl05.VDI_1_1, out int_first);
                                            int.TryParse(functionlist.VDI_1_1, out int_second);
                                            // Group-1 and group-2 fields are summed: the type flag
                                            // set above plus the entry's value. Example: Type AO
                                            // on hardware communication sets VDI_1_2 to "1", and
                                            // an entry VDI_1_2 of "2" yields "3". A sum of 0 is
                                            // written as an empty string, so a field stays blank
                                            // unless one side contributed.
                                            datapoint_temp_fl05.VDI_1_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_1_2, out int_first);
                                            int.TryParse(functionlist.VDI_1_2, out int_second);
                                            datapoint_temp_fl05.VDI_1_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_1_3, out int_first);
                                            int.TryParse(functionlist.VDI_1_3, out int_second);
                                            datapoint_temp_fl05.VDI_1_3 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_1_4, out int_first);
                                            int.TryParse(functionlist.VDI_1_4, out int_second);
                                            datapoint_temp_fl05.VDI_1_4 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_1_5, out int_first);
                                            int.TryParse(functionlist.VDI_1_5, out int_second);
                                            datapoint_temp_fl05.VDI_1_5 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            // The group-2 fields VDI_2_1 to VDI_2_5 follow the
                                            // same sum rule; since a cache entry has a single
                                            // Function, only one of the two groups can hold a type
                                            // flag for a given datapoint.
                                            int.TryParse(datapoint_temp_fl05.VDI_2_1, out int_first);
                                            int.TryParse(functionlist.VDI_2_1, out int_second);
                                            datapoint_temp_fl05.VDI_2_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_2_2, out int_first);
                                            int.TryParse(functionlist.VDI_2_2, out int_second);
                                            datapoint_temp_fl05.VDI_2_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_2_3, out int_first);
                                            int.TryParse(functionlist.VDI_2_3, out int_second);
                                            datapoint_temp_fl05.VDI_2_3 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_2_4, out int_first);
                                            int.TryParse(functionlist.VDI_2_4, out int_second);
                                            datapoint_temp_fl05.VDI_2_4 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_2_5, out int_first);
                                            int.TryParse(functionlist.VDI_2_5, out int_second);
                                            datapoint_temp_fl05.VDI_2_5 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            // Groups 3 to 8 are not summed; each field is
                                            // overwritten with the entry's value, empty or not,
                                            // since no type flag is ever set in these groups.
                                            datapoint_temp_fl05.VDI_3_1 = functionlist.VDI_3_1;
                                            datapoint_temp_fl05.VDI_3_2 = functionlist.VDI_3_2;
                                            datapoint_temp_fl05.VDI_3_3 = functionlist.VDI_3_3;
                                            datapoint_temp_fl05.VDI_3_4 = functionlist.VDI_3_4;
                                            datapoint_temp_fl05.VDI_3_5 = functionlist.VDI_3_5;
                                            datapoint_temp_fl05.VDI_3_6 = functionlist.VDI_3_6;
                                            datapoint_temp_fl05.VDI_4_1 = functionlist.VDI_4_1;
                                            datapoint_temp_fl05.VDI_4_2 = functionlist.VDI_4_2;
                                            datapoint_temp_fl05.VDI_4_3 = functionlist.VDI_4_3;
                                            datapoint_temp_fl05.VDI_4_4 = functionlist.VDI_4_4;
                                            datapoint_temp_fl05.VDI_4_5 = functionlist.VDI_4_5;
                                            datapoint_temp_fl05.VDI_5_1 = functionlist.VDI_5_1;
                                            datapoint_temp_fl05.VDI_5_2 = functionlist.VDI_5_2;
                                            datapoint_temp_fl05.VDI_5_3 = functionlist.VDI_5_3;
                                            datapoint_temp_fl05.VDI_5_4 = functionlist.VDI_5_4;
                                            datapoint_temp_fl05.VDI_5_5 = functionlist.VDI_5_5;
                                            datapoint_temp_fl05.VDI_5_6 = functionlist.VDI_5_6;
                                            datapoint_temp_fl05.VDI_5_7 = functionlist.VDI_5_7;
                                            datapoint_temp_fl05.VDI_5_8 = functionlist.VDI_5_8;
                                            datapoint_temp_fl05.VDI_6_1 = functionlist.VDI_6_1;
                                            datapoint_temp_fl05.VDI_6_2 = functionlist.VDI_6_2;
                                            datapoint_temp_fl05.VDI_6_3 = functionlist.VDI_6_3;
                                            datapoint_temp_fl05.VDI_6_4 = functionlist.VDI_6_4;
                                            datapoint_temp_fl05.VDI_6_5 = functionlist.VDI_6_5;
                                            datapoint_temp_fl05.VDI_6_6 = functionlist.VDI_6_6;
                                            datapoint_temp_fl05.VDI_6_7 = functionlist.VDI_6_7;
                                            datapoint_temp_fl05.VDI_6_8 = functionlist.VDI_6_8;
                                            datapoint_temp_fl05.VDI_6_9 = functionlist.VDI_6_9;
                                            datapoint_temp_fl05.VDI_6_10 = functionlist.VDI_6_10;
                                            datapoint_temp_fl05.VDI_6_11 = functionlist.VDI_6_11;
                                            datapoint_temp_fl05.VDI_6_12 = functionlist.VDI_6_12;
                                            datapoint_temp_fl05.VDI_6_13 = functionlist.VDI_6_13;
                                            datapoint_temp_fl05.VDI_7_1 = functionlist.VDI_7_1;
                                            datapoint_temp_fl05.VDI_7_2 = functionlist.VDI_7_2;
                                            datapoint_temp_fl05.VDI_7_3 = functionlist.VDI_7_3;
                                            datapoint_temp_fl05.VDI_7_4 = functionlist.VDI_7_4;
                                            datapoint_temp_fl05.VDI_8_1 = functionlist.VDI_8_1;
                                            datapoint_temp_fl05.VDI_8_2 = functionlist.VDI_8_2;
                                            datapoint_temp_fl05.VDI_8_3 = functionlist.VDI_8_3;
                                            datapoint_temp_fl05.VDI_8_4 = functionlist.VDI_8_4;
                                            // VDI_Note joins the datapoint's Function_Note and the
                                            // entry's Description with one space. Example: "n1"
                                            // and "d1" give "n1 d1"; with an empty Function_Note
                                            // the note starts with a space.
                                            datapoint_temp_fl05.VDI_Note = datapoint_temp_fl05.Function_Note + " " + functionlist.Description;
                                        }
                                        else
                                        {
                                            // No entry found: VDI_Warning is "!!" and the type
                                            // flags set earlier stay as they are, so a hardware AI
                                            // datapoint still shows "1" in VDI_1_5 while VDI_Note
                                            // stays empty.
                                            datapoint_temp_fl05.VDI_Warning = "!!";
                                        }
                                        break;
                                    case "Server":
                                        // The Server branch is the same as Local except that the
                                        // entry is searched in the server list; the summing and
                                        // copying rules are identical.
                                        if (S_F_List_Server_2005.Where(F => F.Name == datapoint_temp_fl05.Function_Name).Count() > 0)
                                        {
                                            IF_FUNCTIONLIST.F_List_2005 functionlist = S_F_List_Server_2005.First(F => F.Name == datapoint_temp_fl05.Function_Name);
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_1_1, out int_first);
                                            int.TryParse(functionlist.VDI_1_1, out int_second);
                                            datapoint_temp_fl05.VDI_1_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_1_2, out int_first);
                                            int.TryParse(functionlist.VDI_1_2, out int_second);
                                            datapoint_temp_fl05.VDI_1_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_1_3, out int_first);
                                            int.TryParse(functionlist.VDI_1_3, out int_second);
                                            datapoint_temp_fl05.VDI_1_3 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_1_4, out int_first);
                                            int.TryParse(functionlist.VDI_1_4, out int_second);
                                            datapoint_temp_fl05.VDI_1_4 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_1_5, out int_first);
                                            int.TryParse(functionlist.VDI_1_5, out int_second);
                                            datapoint_temp_fl05.VDI_1_5 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_2_1, out int_first);
                                            int.TryParse(functionlist.VDI_2_1, out int_second);
                                            datapoint_temp_fl05.VDI_2_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_2_2, out int_first);
                                            int.TryParse(functionlist.VDI_2_2, out int_second);
                                            datapoint_temp_fl05.VDI_2_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_2_3, out int_first);
                                            int.TryParse(functionlist.VDI_2_3, out int_second);
                                            // Example for this branch: Type BI on software
                                            // communication gives VDI_2_3 "1" before the switch;
                                            // if the server entry leaves VDI_2_3 empty, the sum
                                            // stays 1 and "1" is written.
                                            datapoint_temp_fl05.VDI_2_3 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_2_4, out int_first);
                                            int.TryParse(functionlist.VDI_2_4, out int_second);
                                            datapoint_temp_fl05.VDI_2_4 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_2_5, out int_first);
                                            int.TryParse(functionlist.VDI_2_5, out int_second);
                                            datapoint_temp_fl05.VDI_2_5 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            // Groups 3 to 8 come from the server entry without
                                            // summing, as in the Local branch.
                                            datapoint_temp_fl05.VDI_3_1 = functionlist.VDI_3_1;
                                            datapoint_temp_fl05.VDI_3_2 = functionlist.VDI_3_2;
                                            datapoint_temp_fl05.VDI_3_3 = functionlist.VDI_3_3;
                                            datapoint_temp_fl05.VDI_3_4 = functionlist.VDI_3_4;
                                            datapoint_temp_fl05.VDI_3_5 = functionlist.VDI_3_5;
                                            datapoint_temp_fl05.VDI_3_6 = functionlist.VDI_3_6;
                                            datapoint_temp_fl05.VDI_4_1 = functionlist.VDI_4_1;
                                            datapoint_temp_fl05.VDI_4_2 = functionlist.VDI_4_2;
                                            datapoint_temp_fl05.VDI_4_3 = functionlist.VDI_4_3;
                                            datapoint_temp_fl05.VDI_4_4 = functionlist.VDI_4_4;
                                            datapoint_temp_fl05.VDI_4_5 = functionlist.VDI_4_5;
                                            datapoint_temp_fl05.VDI_5_1 = functionlist.VDI_5_1;
                                            datapoint_temp_fl05.VDI_5_2 = functionlist.VDI_5_2;
                                            datapoint_temp_fl05.VDI_5_3 = functionlist.VDI_5_3;
                                            datapoint_temp_fl05.VDI_5_4 = functionlist.VDI_5_4;
                                            datapoint_temp_fl05.VDI_5_5 = functionlist.VDI_5_5;
                                            datapoint_temp_fl05.VDI_5_6 = functionlist.VDI_5_6;
                                            datapoint_temp_fl05.VDI_5_7 = functionlist.VDI_5_7;
                                            datapoint_temp_fl05.VDI_5_8 = functionlist.VDI_5_8;
                                            datapoint_temp_fl05.VDI_6_1 = functionlist.VDI_6_1;
                                            datapoint_temp_fl05.VDI_6_2 = functionlist.VDI_6_2;
                                            datapoint_temp_fl05.VDI_6_3 = functionlist.VDI_6_3;
                                            datapoint_temp_fl05.VDI_6_4 = functionlist.VDI_6_4;
                                            datapoint_temp_fl05.VDI_6_5 = functionlist.VDI_6_5;
                                            datapoint_temp_fl05.VDI_6_6 = functionlist.VDI_6_6;
                                            datapoint_temp_fl05.VDI_6_7 = functionlist.VDI_6_7;
                                            datapoint_temp_fl05.VDI_6_8 = functionlist.VDI_6_8;
                                            datapoint_temp_fl05.VDI_6_9 = functionlist.VDI_6_9;
                                            datapoint_temp_fl05.VDI_6_10 = functionlist.VDI_6_10;
                                            datapoint_temp_fl05.VDI_6_11 = functionlist.VDI_6_11;
                                            datapoint_temp_fl05.VDI_6_12 = functionlist.VDI_6_12;
                                            datapoint_temp_fl05.VDI_6_13 = functionlist.VDI_6_13;
                                            datapoint_temp_fl05.VDI_7_1 = functionlist.VDI_7_1;
                                            datapoint_temp_fl05.VDI_7_2 = functionlist.VDI_7_2;
                                            datapoint_temp_fl05.VDI_7_3 = functionlist.VDI_7_3;
                                            datapoint_temp_fl05.VDI_7_4 = functionlist.VDI_7_4;
                                            datapoint_temp_fl05.VDI_8_1 = functionlist.VDI_8_1;
                                            datapoint_temp_fl05.VDI_8_2 = functionlist.VDI_8_2;
                                            datapoint_temp_fl05.VDI_8_3 = functionlist.VDI_8_3;
                                            datapoint_temp_fl05.VDI_8_4 = functionlist.VDI_8_4;
                                            // The server entry's Description is appended to
                                            // Function_Note after one space, as for local entries.
                                            datapoint_temp_fl05.VDI_Note = datapoint_temp_fl05.Function_Note + " " + functionlist.Description;
                                        }
                                        else
                                        {
                                            // A Function_Name missing from the server list flags
                                            // the datapoint with "!!", even if the name exists in
                                            // the local or project list; the branch does not fall
                                            // back to the other lists.
                                            datapoint_temp_fl05.VDI_Warning = "!!";
                                        }
                                        break;
                                    case "Project":
                                        // The Project branch searches the project list with the
                                        // same exact Name match; duplicate names resolve to the
                                        // first entry.
                                        if (S_F_List_Project_2005.Where(F => F.Name == datapoint_temp_fl05.Function_Name).Count() > 0)
                                        {
                                            IF_FUNCTIONLIST.F_List_2005 functionlist = S_F_List_Project_2005.First(F => F.Name == datapoint_temp_fl05.Function_Name);
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_1_1, out int_first);
                                            int.TryParse(functionlist.VDI_1_1, out int_second);
                                            // Example: Type BO on hardware communication with a
                                            // project entry VDI_1_1 of "1": the flag gives 1, the
                                            // entry gives 1, and "2" is written.
                                            datapoint_temp_fl05.VDI_1_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_1_2, out int_first);
                                            int.TryParse(functionlist.VDI_1_2, out int_second);
                                            datapoint_temp_fl05.VDI_1_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_1_3, out int_first);
                                            int.TryParse(functionlist.VDI_1_3, out int_second);
                                            datapoint_temp_fl05.VDI_1_3 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_1_4, out int_first);
                                            int.TryParse(functionlist.VDI_1_4, out int_second);
                                            datapoint_temp_fl05.VDI_1_4 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_1_5, out int_first);
                                            int.TryParse(functionlist.VDI_1_5, out int_second);
                                            datapoint_temp_fl05.VDI_1_5 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_2_1, out int_first);
                                            int.TryParse(functionlist.VDI_2_1, out int_second);
                                            datapoint_temp_fl05.VDI_2_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_2_2, out int_first);
                                            int.TryParse(functionlist.VDI_2_2, out int_second);
                                            datapoint_temp_fl05.VDI_2_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_2_3, out int_first);
                                            int.TryParse(functionlist.VDI_2_3, out int_second);
                                            datapoint_temp_fl05.VDI_2_3 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_2_4, out int_first);
                                            int.TryParse(functionlist.VDI_2_4, out int_second);
                                            datapoint_temp_fl05.VDI_2_4 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05.VDI_2_5, out int_first);
                                            int.TryParse(functionlist.VDI_2_5, out int_second);
                                            datapoint_temp_fl05.VDI_2_5 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            // From here on the project entry's values are copied
                                            // as they are, with no summing.
                                            datapoint_temp_fl05.VDI_3_1 = functionlist.VDI_3_1;
                                            datapoint_temp_fl05.VDI_3_2 = functionlist.VDI_3_2;
                                            datapoint_temp_fl05.VDI_3_3 = functionlist.VDI_3_3;
                                            datapoint_temp_fl05.VDI_3_4 = functionlist.VDI_3_4;
                                            datapoint_temp_fl05.VDI_3_5 = functionlist.VDI_3_5;
                                            datapoint_temp_fl05.VDI_3_6 = functionlist.VDI_3_6;
                                            datapoint_temp_fl05.VDI_4_1 = functionlist.VDI_4_1;
                                            datapoint_temp_fl05.VDI_4_2 = functionlist.VDI_4_2;
                                            datapoint_temp_fl05.VDI_4_3 = functionlist.VDI_4_3;
                                            datapoint_temp_fl05.VDI_4_4 = functionlist.VDI_4_4;
                                            datapoint_temp_fl05.VDI_4_5 = functionlist.VDI_4_5;
                                            datapoint_temp_fl05.VDI_5_1 = functionlist.VDI_5_1;
                                            datapoint_temp_fl05.VDI_5_2 = functionlist.VDI_5_2;
                                            datapoint_temp_fl05.VDI_5_3 = functionlist.VDI_5_3;
                                            datapoint_temp_fl05.VDI_5_4 = functionlist.VDI_5_4;
                                            datapoint_temp_fl05.VDI_5_5 = functionlist.VDI_5_5;
                                            datapoint_temp_fl05.VDI_5_6 = functionlist.VDI_5_6;
                                            datapoint_temp_fl05.VDI_5_7 = functionlist.VDI_5_7;
                                            datapoint_temp_fl05.VDI_5_8 = functionlist.VDI_5_8;
                                            datapoint_temp_fl05.VDI_6_1 = functionlist.VDI_6_1;
                                            datapoint_temp_fl05.VDI_6_2 = functionlist.VDI_6_2;
                                            datapoint_temp_fl05.VDI_6_3 = functionlist.VDI_6_3;
                                            datapoint_temp_fl05.VDI_6_4 = functionlist.VDI_6_4;
                                            datapoint_temp_fl05.VDI_6_5 = functionlist.VDI_6_5;
                                            datapoint_temp_fl05.VDI_6_6 = functionlist.VDI_6_6;
                                            datapoint_temp_fl05.VDI_6_7 = functionlist.VDI_6_7;
                                            datapoint_temp_fl05.VDI_6_8 = functionlist.VDI_6_8;
                                            datapoint_temp_fl05.VDI_6_9 = functionlist.VDI_6_9;
                                            datapoint_temp_fl05.VDI_6_10 = functionlist.VDI_6_10;
                                            datapoint_temp_fl05.VDI_6_11 = functionlist.VDI_6_11;
                                            datapoint_temp_fl05.VDI_6_12 = functionlist.VDI_6_12;
                                            datapoint_temp_fl05.VDI_6_13 = functionlist.VDI_6_13;
                                            datapoint_temp_fl05.VDI_7_1 = functionlist.VDI_7_1;
                                            datapoint_temp_fl05.VDI_7_2 = functionlist.VDI_7_2;
                                            datapoint_temp_fl05.VDI_7_3 = functionlist.VDI_7_3;
                                            datapoint_temp_fl05.VDI_7_4 = functionlist.VDI_7_4;
                                            datapoint_temp_fl05.VDI_8_1 = functionlist.VDI_8_1;
                                            datapoint_temp_fl05.VDI_8_2 = functionlist.VDI_8_2;
                                            datapoint_temp_fl05.VDI_8_3 = functionlist.VDI_8_3;
                                            datapoint_temp_fl05.VDI_8_4 = functionlist.VDI_8_4;
                                            // The note combines Function_Note and the project
                                            // entry's Description in the same way as the other
                                            // branches.
                                            datapoint_temp_fl05.VDI_Note = datapoint_temp_fl05.Function_Note + " " + functionlist.Description;
                                        }
                                        else
                                        {
                                            // A name missing from the project list gets "!!"; the
                                            // type flags already set stay in place.
                                            datapoint_temp_fl05.VDI_Warning = "!!";
                                        }
                                        break;
                                    default:
                                        // The default branch covers every Function_Source other
                                        // than the three names, so such a datapoint keeps only its
                                        // type flags and carries the "!!" warning.
                                        datapoint_temp_fl05.VDI_Warning = "!!";
                                        break;
                                }
                                // Every datapoint gets a datapoints05 entry whether or not a
                                // function was found; unmatched entries are marked only by
                                // VDI_Warning.
                                local_component.datapoints05.Add(datapoint_temp_fl05);
                            }

                            // Third pass: F_List_2005_BW scoring. It repeats the F_List_2005 pass
                            // step for step and also copies the entry's extended fields, VDI_1_6
                            // to VDI_1_11, VDI_3_7 to VDI_3_12, VDI_6_14 to VDI_6_18 and VDI_7_5
                            // to VDI_7_35, into a separate DatapointFL05 object.
                            foreach (var datapoint in G_M_ED_T_temp)
                            {
                                //F_List_2005_BW
                                DatapointFL05 datapoint_temp_fl05_bw = new DatapointFL05();
                                // A new DatapointFL05 is made for this pass, so its flags and sums
                                // start unset and are not added on top of the datapoints05
                                // results.
                                datapoint_temp_fl05_bw.DatapointID = datapoint.DatapointID;
                                datapoint_temp_fl05_bw.ComponentID = datapoint.ComponentID;
                                datapoint_temp_fl05_bw.PageID = datapoint.PageID;
                                datapoint_temp_fl05_bw.Type = datapoint.Type;
                                datapoint_temp_fl05_bw.Communication = datapoint.Communication;
                                datapoint_temp_fl05_bw.Key = datapoint.Key;
                                datapoint_temp_fl05_bw.Counter = datapoint.Counter;
                                datapoint_temp_fl05_bw.Signal = datapoint.Signal;
                                datapoint_temp_fl05_bw.LVB = datapoint.LVB;
                                datapoint_temp_fl05_bw.Function = datapoint.Function;
                                datapoint_temp_fl05_bw.FunctionShort = datapoint.FunctionShort;
                                datapoint_temp_fl05_bw.FunctionLong = datapoint.FunctionLong;
                                datapoint_temp_fl05_bw.Note = datapoint.Note;
                                datapoint_temp_fl05_bw.Comment = datapoint.Comment;
                                datapoint_temp_fl05_bw.Function_Source = datapoint.Function_Source;
                                datapoint_temp_fl05_bw.Function_Name = datapoint.Function_Name;
                                datapoint_temp_fl05_bw.Function_Note = datapoint.Function_Note;
                                datapoint_temp_fl05_bw.MakroID = datapoint.MakroID;
                                datapoint_temp_fl05_bw.Mark = datapoint.Mark;
                                // A separate KeyValues instance is created for this copy, so a
                                // change to one pass's keyValues does not reach the other copies
                                // of the same datapoint.
                                datapoint_temp_fl05_bw.keyValues = new KeyValues();
                                datapoint_temp_fl05_bw.keyValues.KEY_ASP_NAME = local_component.keyValues.KEY_ASP_NAME;
                                datapoint_temp_fl05_bw.keyValues.KEY_ASP_DESCRIPTION = local_component.keyValues.KEY_ASP_DESCRIPTION;
                                datapoint_temp_fl05_bw.keyValues.KEY_PROPERTY = local_component.keyValues.KEY_PROPERTY;
                                datapoint_temp_fl05_bw.keyValues.KEY_BUILDING = local_component.keyValues.KEY_BUILDING;
                                datapoint_temp_fl05_bw.keyValues.KEY_ASP = local_component.keyValues.KEY_ASP;
                                datapoint_temp_fl05_bw.keyValues.KEY_CPU = local_component.keyValues.KEY_CPU;
                                datapoint_temp_fl05_bw.keyValues.KEY_INSTALLATION = local_component.keyValues.KEY_INSTALLATION;
                                datapoint_temp_fl05_bw.keyValues.KEY_ASSEMBLY = local_component.keyValues.KEY_ASSEMBLY;
                                datapoint_temp_fl05_bw.keyValues.KEY_SYSTEM_NAME = local_component.keyValues.KEY_SYSTEM_NAME;
                                datapoint_temp_fl05_bw.keyValues.KEY_SYSTEM_DESCRIPTION = local_component.keyValues.KEY_SYSTEM_DESCRIPTION;
                                datapoint_temp_fl05_bw.keyValues.KEY_SYSTEM = local_component.keyValues.KEY_SYSTEM;
                                datapoint_temp_fl05_bw.keyValues.KEY_SYSTEM_TYP = ProjectPageASP.KEY_SYSTEM_TYP;
                                datapoint_temp_fl05_bw.keyValues.KEY_TYP = local_component.keyValues.KEY_TYP;
                                datapoint_temp_fl05_bw.keyValues.KEY_PAGE_NAME = local_component.keyValues.KEY_PAGE_NAME;
                                datapoint_temp_fl05_bw.keyValues.KEY_PAGE_DESCRIPTION = local_component.keyValues.KEY_PAGE_DESCRIPTION;

                                datapoint_temp_fl05_bw.keyValues.KEY_COMPONENT_SIGN = local_component.keyValues.KEY_COMPONENT_SIGN;
                                datapoint_temp_fl05_bw.keyValues.KEY_COMPONENT_COUNT = local_component.keyValues.KEY_COMPONENT_COUNT;
                                datapoint_temp_fl05_bw.keyValues.KEY_COMPONENT_FUNCTION = local_component.keyValues.KEY_COMPONENT_FUNCTION;
                                datapoint_temp_fl05_bw.keyValues.KEY_COMPONENT_ENGRAVED = local_component.keyValues.KEY_COMPONENT_ENGRAVED;
                                datapoint_temp_fl05_bw.keyValues.KEY_COMPONENT_INSTALLATION = local_component.keyValues.KEY_COMPONENT_INSTALLATION;
                                datapoint_temp_fl05_bw.keyValues.KEY_COMPONENT_FUNCTIONPLACE = local_component.keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                datapoint_temp_fl05_bw.keyValues.KEY_COMPONENT_SYMBOL = local_component.keyValues.KEY_COMPONENT_SYMBOL;
                                datapoint_temp_fl05_bw.keyValues.KEY_COMPONENT_TECHNICAL = local_component.keyValues.KEY_COMPONENT_TECHNICAL;
                                datapoint_temp_fl05_bw.keyValues.KEY_COMPONENT_LEVEL = local_component.keyValues.KEY_COMPONENT_LEVEL;
                                datapoint_temp_fl05_bw.keyValues.KEY_COMPONENT_ROOM = local_component.keyValues.KEY_COMPONENT_ROOM;
                                datapoint_temp_fl05_bw.keyValues.KEY_COMPONENT_SEGMENT = local_component.keyValues.KEY_COMPONENT_SEGMENT;
                                datapoint_temp_fl05_bw.keyValues.KEY_COMPONENT_MARK = local_component.keyValues.KEY_COMPONENT_MARK;

                                datapoint_temp_fl05_bw.keyValues.KEY_DATAPOINT_SIGN = datapoint.Key;
                                datapoint_temp_fl05_bw.keyValues.KEY_DATAPOINT_COUNTER = datapoint.Counter;
                                datapoint_temp_fl05_bw.keyValues.KEY_DATAPOINT_TYPE = datapoint.Type;
                                datapoint_temp_fl05_bw.keyValues.KEY_DATAPOINT_COMMUNICATION = datapoint.Communication;
                                datapoint_temp_fl05_bw.keyValues.KEY_DATAPOINT_LVB = datapoint.LVB;
                                datapoint_temp_fl05_bw.keyValues.KEY_DATAPOINT_SIGNAL = datapoint.Signal;
                                datapoint_temp_fl05_bw.keyValues.KEY_DATAPOINT_FUNCTION = datapoint.Function;
                                datapoint_temp_fl05_bw.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = datapoint.FunctionShort;
                                datapoint_temp_fl05_bw.keyValues.KEY_DATAPOINT_FUNCTION_LONG = datapoint.FunctionLong;
                                datapoint_temp_fl05_bw.keyValues.KEY_LOCAL_SYSTEM_NAME = local_component.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                datapoint_temp_fl05_bw.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = local_component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                                datapoint_temp_fl05_bw.keyValues.KEY_LOCAL_SYSTEM = local_component.keyValues.KEY_LOCAL_SYSTEM;
                                // Type flags follow the same communication lookup and mapping as
                                // the F_List_2005 pass, so for the same datapoint both passes
                                // start from identical group-1 and group-2 flags.
                                if (G_DropCache.G.Datapoint_Communication.Any(C => C.Name == datapoint_temp_fl05_bw.Communication))
                                {
                                    DropCommunicationCache temp_communication = G_DropCache.G.Datapoint_Communication.First(C => C.Name == datapoint_temp_fl05_bw.Communication);
                                    // The same exclusions apply here: no flags for Type "VDI" or
                                    // for Communication "??".
                                    if ((datapoint_temp_fl05_bw.Type != "VDI") && (datapoint_temp_fl05_bw.Communication != "??"))
                                    {
                                        if (temp_communication.Function == "hardware")
                                        {
                                            if ((datapoint_temp_fl05_bw.Type == "BI") || (datapoint_temp_fl05_bw.Type == "MI")) datapoint_temp_fl05_bw.VDI_1_3 = "1";
                                            if ((datapoint_temp_fl05_bw.Type == "BO") || (datapoint_temp_fl05_bw.Type == "MO")) datapoint_temp_fl05_bw.VDI_1_1 = "1";
                                            if ((datapoint_temp_fl05_bw.Type == "ZE")) datapoint_temp_fl05_bw.VDI_1_4 = "1";
                                            if ((datapoint_temp_fl05_bw.Type == "AI")) datapoint_temp_fl05_bw.VDI_1_5 = "1";
                                            if ((datapoint_temp_fl05_bw.Type == "AO")) datapoint_temp_fl05_bw.VDI_1_2 = "1";
                                        }
                                        if (temp_communication.Function == "software")
                                        {
                                            if ((datapoint_temp_fl05_bw.Type == "BI") || (datapoint_temp_fl05_bw.Type == "MI")) datapoint_temp_fl05_bw.VDI_2_3 = "1";
                                            if ((datapoint_temp_fl05_bw.Type == "BO") || (datapoint_temp_fl05_bw.Type == "MO")) datapoint_temp_fl05_bw.VDI_2_1 = "1";
                                            if ((datapoint_temp_fl05_bw.Type == "ZE")) datapoint_temp_fl05_bw.VDI_2_4 = "1";
                                            if ((datapoint_temp_fl05_bw.Type == "AI")) datapoint_temp_fl05_bw.VDI_2_5 = "1";
                                            if ((datapoint_temp_fl05_bw.Type == "AO")) datapoint_temp_fl05_bw.VDI_2_2 = "1";
                                        }
                                    }
                                }

                                // Keys are built from this object's own KeyValues, which holds the
                                // same values as in the F_List_2005 pass.
                                datapoint_temp_fl05_bw.S_KEY_DATAPOINT = if_key.Create_Datapoint_Key(datapoint_temp_fl05_bw.keyValues);
                                datapoint_temp_fl05_bw.S_KEY_DATAPOINT_LABEL = if_key.Create_Datapoint_Label_Key(datapoint_temp_fl05_bw.keyValues);
                                datapoint_temp_fl05_bw.S_KEY_COMPONENT = if_key.Create_Component_Key(datapoint_temp_fl05_bw.keyValues);
                                datapoint_temp_fl05_bw.S_KEY_COMPONENT_LABEL = if_key.Create_Component_Label_Key(datapoint_temp_fl05_bw.keyValues);
                                if (datapoint_temp_fl05_bw.keyValues.KEY_SYSTEM == "%")
                                {
                                    datapoint_temp_fl05_bw.S_KEY_SYSTEM = datapoint_temp_fl05_bw.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                    datapoint_temp_fl05_bw.S_KEY_SYSTEM_DESCRIPTION = datapoint_temp_fl05_bw.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                                }
                                else
                                {
                                    datapoint_temp_fl05_bw.S_KEY_SYSTEM = datapoint_temp_fl05_bw.keyValues.KEY_SYSTEM_NAME;
                                    datapoint_temp_fl05_bw.S_KEY_SYSTEM_DESCRIPTION = datapoint_temp_fl05_bw.keyValues.KEY_SYSTEM_DESCRIPTION;
                                }
                                datapoint_temp_fl05_bw.key_datapoint = if_key.Create_Datapoint_Key(datapoint_temp_fl05_bw.keyValues);
                                datapoint_temp_fl05_bw.key_datapoint_label = if_key.Create_Datapoint_Label_Key(datapoint_temp_fl05_bw.keyValues);
                                datapoint_temp_fl05_bw.system_name = local_component.system_name;
                                datapoint_temp_fl05_bw.system_description = local_component.system_description;
                                datapoint_temp_fl05_bw.key_system = local_component.key_system;
                                datapoint_temp_fl05_bw.key_asp = local_component.key_asp;
                                datapoint_temp_fl05_bw.key_component = local_component.key_component;
                                datapoint_temp_fl05_bw.key_component_label = local_component.key_component_label;
                                // VDI_Key and VDI_Label copy the S_KEY datapoint key and label;
                                // VDI_Note starts empty and is filled only on a match.
                                datapoint_temp_fl05_bw.VDI_Key = datapoint_temp_fl05_bw.S_KEY_DATAPOINT;
                                datapoint_temp_fl05_bw.VDI_Label = datapoint_temp_fl05_bw.S_KEY_DATAPOINT_LABEL;
                                datapoint_temp_fl05_bw.VDI_Note = "";

                                // These int locals are scoped to this loop body and do not carry
                                // values over from the earlier pass.
                                int int_first;
                                int int_second;
                                // Same source selection as before: only "Local", "Server" and
                                // "Project" reach a lookup, and anything else is flagged in the
                                // default branch.
                                switch (datapoint_temp_fl05_bw.Function_Source)
                                {
                                    case "Local":
                                        // S_F_List_Local_2005_BW refers to the same list as
                                        // S_F_List_Local_2005, so the entry found here is the one
                                        // the F_List_2005 pass found for the same name.
                                        if (S_F_List_Local_2005_BW.Where(F => F.Name == datapoint_temp_fl05_bw.Function_Name).Count() > 0)
                                        {
                                            IF_FUNCTIONLIST.F_List_2005 functionlist = S_F_List_Local_2005_BW.First(F => F.Name == datapoint_temp_fl05_bw.Function_Name);
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_1_1, out int_first);
                                            int.TryParse(functionlist.VDI_1_1, out int_second);
                                            datapoint_temp_fl05_bw.VDI_1_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_1_2, out int_first);
                                            int.TryParse(functionlist.VDI_1_2, out int_second);
                                            datapoint_temp_fl05_bw.VDI_1_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_1_3, out int_first);
                                            int.TryParse(functionlist.VDI_1_3, out int_second);
                                            datapoint_temp_fl05_bw.VDI_1_3 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_1_4, out int_first);
                                            int.TryParse(functionlist.VDI_1_4, out int_second);
                                            // Summing works as in the F_List_2005 pass. Example:
                                            // Type ZE on hardware communication sets VDI_1_4 to
                                            // "1"; an entry VDI_1_4 of "abc" fails to parse and
                                            // counts as 0, so "1" is written.
                                            datapoint_temp_fl05_bw.VDI_1_4 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_1_5, out int_first);
                                            int.TryParse(functionlist.VDI_1_5, out int_second);
                                            datapoint_temp_fl05_bw.VDI_1_5 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_2_1, out int_first);
                                            int.TryParse(functionlist.VDI_2_1, out int_second);
                                            datapoint_temp_fl05_bw.VDI_2_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_2_2, out int_first);
                                            int.TryParse(functionlist.VDI_2_2, out int_second);
                                            datapoint_temp_fl05_bw.VDI_2_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_2_3, out int_first);
                                            int.TryParse(functionlist.VDI_2_3, out int_second);
                                            datapoint_temp_fl05_bw.VDI_2_3 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_2_4, out int_first);
                                            int.TryParse(functionlist.VDI_2_4, out int_second);
                                            datapoint_temp_fl05_bw.VDI_2_4 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_2_5, out int_first);
                                            int.TryParse(functionlist.VDI_2_5, out int_second);
                                            datapoint_temp_fl05_bw.VDI_2_5 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            // Groups 3 to 8 are overwritten from the entry exactly
                                            // as in the F_List_2005 pass.
                                            datapoint_temp_fl05_bw.VDI_3_1 = functionlist.VDI_3_1;
                                            datapoint_temp_fl05_bw.VDI_3_2 = functionlist.VDI_3_2;
                                            datapoint_temp_fl05_bw.VDI_3_3 = functionlist.VDI_3_3;
                                            datapoint_temp_fl05_bw.VDI_3_4 = functionlist.VDI_3_4;
                                            datapoint_temp_fl05_bw.VDI_3_5 = functionlist.VDI_3_5;
                                            datapoint_temp_fl05_bw.VDI_3_6 = functionlist.VDI_3_6;
                                            datapoint_temp_fl05_bw.VDI_4_1 = functionlist.VDI_4_1;
                                            datapoint_temp_fl05_bw.VDI_4_2 = functionlist.VDI_4_2;
                                            datapoint_temp_fl05_bw.VDI_4_3 = functionlist.VDI_4_3;
                                            datapoint_temp_fl05_bw.VDI_4_4 = functionlist.VDI_4_4;
                                            datapoint_temp_fl05_bw.VDI_4_5 = functionlist.VDI_4_5;
                                            datapoint_temp_fl05_bw.VDI_5_1 = functionlist.VDI_5_1;
                                            datapoint_temp_fl05_bw.VDI_5_2 = functionlist.VDI_5_2;
                                            datapoint_temp_fl05_bw.VDI_5_3 = functionlist.VDI_5_3;
                                            datapoint_temp_fl05_bw.VDI_5_4 = functionlist.VDI_5_4;
                                            datapoint_temp_fl05_bw.VDI_5_5 = functionlist.VDI_5_5;
                                            datapoint_temp_fl05_bw.VDI_5_6 = functionlist.VDI_5_6;
                                            datapoint_temp_fl05_bw.VDI_5_7 = functionlist.VDI_5_7;
                                            datapoint_temp_fl05_bw.VDI_5_8 = functionlist.VDI_5_8;
                                            datapoint_temp_fl05_bw.VDI_6_1 = functionlist.VDI_6_1;
                                            datapoint_temp_fl05_bw.VDI_6_2 = functionlist.VDI_6_2;
                                            datapoint_temp_fl05_bw.VDI_6_3 = functionlist.VDI_6_3;
                                            datapoint_temp_fl05_bw.VDI_6_4 = functionlist.VDI_6_4;
                                            datapoint_temp_fl05_bw.VDI_6_5 = functionlist.VDI_6_5;
                                            datapoint_temp_fl05_bw.VDI_6_6 = functionlist.VDI_6_6;
                                            datapoint_temp_fl05_bw.VDI_6_7 = functionlist.VDI_6_7;
                                            datapoint_temp_fl05_bw.VDI_6_8 = functionlist.VDI_6_8;
                                            datapoint_temp_fl05_bw.VDI_6_9 = functionlist.VDI_6_9;
                                            datapoint_temp_fl05_bw.VDI_6_10 = functionlist.VDI_6_10;
                                            datapoint_temp_fl05_bw.VDI_6_11 = functionlist.VDI_6_11;
                                            datapoint_temp_fl05_bw.VDI_6_12 = functionlist.VDI_6_12;
                                            datapoint_temp_fl05_bw.VDI_6_13 = functionlist.VDI_6_13;
                                            datapoint_temp_fl05_bw.VDI_7_1 = functionlist.VDI_7_1;
                                            datapoint_temp_fl05_bw.VDI_7_2 = functionlist.VDI_7_2;
                                            datapoint_temp_fl05_bw.VDI_7_3 = functionlist.VDI_7_3;
                                            datapoint_temp_fl05_bw.VDI_7_4 = functionlist.VDI_7_4;
                                            datapoint_temp_fl05_bw.VDI_8_1 = functionlist.VDI_8_1;
                                            datapoint_temp_fl05_bw.VDI_8_2 = functionlist.VDI_8_2;
                                            datapoint_temp_fl05_bw.VDI_8_3 = functionlist.VDI_8_3;
                                            datapoint_temp_fl05_bw.VDI_8_4 = functionlist.VDI_8_4;
                                            // These extended fields are copied only in this pass;
                                            // datapoints05 and datapoints21 never receive them.
                                            // They are plain overwrites without summing.
                                            datapoint_temp_fl05_bw.VDI_1_6 = functionlist.VDI_1_6;
                                            datapoint_temp_fl05_bw.VDI_1_7 = functionlist.VDI_1_7;
                                            datapoint_temp_fl05_bw.VDI_1_8 = functionlist.VDI_1_8;
                                            datapoint_temp_fl05_bw.VDI_1_9 = functionlist.VDI_1_9;
                                            datapoint_temp_fl05_bw.VDI_1_10 = functionlist.VDI_1_10;
                                            datapoint_temp_fl05_bw.VDI_1_11 = functionlist.VDI_1_11;
                                            datapoint_temp_fl05_bw.VDI_3_7 = functionlist.VDI_3_7;
                                            datapoint_temp_fl05_bw.VDI_3_8 = functionlist.VDI_3_8;
                                            datapoint_temp_fl05_bw.VDI_3_9 = functionlist.VDI_3_9;
                                            datapoint_temp_fl05_bw.VDI_3_10 = functionlist.VDI_3_10;
                                            datapoint_temp_fl05_bw.VDI_3_11 = functionlist.VDI_3_11;
                                            datapoint_temp_fl05_bw.VDI_3_12 = functionlist.VDI_3_12;
                                            datapoint_temp_fl05_bw.VDI_6_14 = functionlist.VDI_6_14;
                                            datapoint_temp_fl05_bw.VDI_6_15 = functionlist.VDI_6_15;
                                            datapoint_temp_fl05_bw.VDI_6_16 = functionlist.VDI_6_16;
                                            datapoint_temp_fl05_bw.VDI_6_17 = functionlist.VDI_6_17;
                                            datapoint_temp_fl05_bw.VDI_6_18 = functionlist.VDI_6_18;
                                            datapoint_temp_fl05_bw.VDI_7_5 = functionlist.VDI_7_5;
                                            datapoint_temp_fl05_bw.VDI_7_6 = functionlist.VDI_7_6;
                                            datapoint_temp_fl05_bw.VDI_7_7 = functionlist.VDI_7_7;
                                            datapoint_temp_fl05_bw.VDI_7_8 = functionlist.VDI_7_8;
                                            datapoint_temp_fl05_bw.VDI_7_9 = functionlist.VDI_7_9;
                                            datapoint_temp_fl05_bw.VDI_7_10 = functionlist.VDI_7_10;
                                            datapoint_temp_fl05_bw.VDI_7_11 = functionlist.VDI_7_11;
                                            datapoint_temp_fl05_bw.VDI_7_12 = functionlist.VDI_7_12;
                                            datapoint_temp_fl05_bw.VDI_7_13 = functionlist.VDI_7_13;
                                            datapoint_temp_fl05_bw.VDI_7_14 = functionlist.VDI_7_14;
                                            datapoint_temp_fl05_bw.VDI_7_15 = functionlist.VDI_7_15;
                                            datapoint_temp_fl05_bw.VDI_7_16 = functionlist.VDI_7_16;
                                            datapoint_temp_fl05_bw.VDI_7_17 = functionlist.VDI_7_17;
                                            datapoint_temp_fl05_bw.VDI_7_18 = functionlist.VDI_7_18;
                                            datapoint_temp_fl05_bw.VDI_7_19 = functionlist.VDI_7_19;
                                            datapoint_temp_fl05_bw.VDI_7_20 = functionlist.VDI_7_20;
                                            datapoint_temp_fl05_bw.VDI_7_21 = functionlist.VDI_7_21;
                                            datapoint_temp_fl05_bw.VDI_7_22 = functionlist.VDI_7_22;
                                            datapoint_temp_fl05_bw.VDI_7_23 = functionlist.VDI_7_23;
                                            datapoint_temp_fl05_bw.VDI_7_24 = functionlist.VDI_7_24;
                                            datapoint_temp_fl05_bw.VDI_7_25 = functionlist.VDI_7_25;
                                            datapoint_temp_fl05_bw.VDI_7_26 = functionlist.VDI_7_26;
                                            datapoint_temp_fl05_bw.VDI_7_27 = functionlist.VDI_7_27;
                                            datapoint_temp_fl05_bw.VDI_7_28 = functionlist.VDI_7_28;
                                            datapoint_temp_fl05_bw.VDI_7_29 = functionlist.VDI_7_29;
                                            datapoint_temp_fl05_bw.VDI_7_30 = functionlist.VDI_7_30;
                                            datapoint_temp_fl05_bw.VDI_7_31 = functionlist.VDI_7_31;
                                            datapoint_temp_fl05_bw.VDI_7_32 = functionlist.VDI_7_32;
                                            datapoint_temp_fl05_bw.VDI_7_33 = functionlist.VDI_7_33;
                                            datapoint_temp_fl05_bw.VDI_7_34 = functionlist.VDI_7_34;
                                            datapoint_temp_fl05_bw.VDI_7_35 = functionlist.VDI_7_35;
                                            // VDI_Note is built the same way as in the F_List_2005
                                            // pass: Function_Note, one space, then the entry's
                                            // Description.
                                            datapoint_temp_fl05_bw.VDI_Note = datapoint_temp_fl05_bw.Function_Note + " " + functionlist.Description;
                                        }
                                        else
                                        {
                                            // An unmatched local name gets "!!", and none of the
                                            // extended fields are set on that datapoint.
                                            datapoint_temp_fl05_bw.VDI_Warning = "!!";
                                        }
                                        break;
                                    case "Server":
                                        // Server lookup in this pass; S_F_List_Server_2005_BW
                                        // refers to the same list as S_F_List_Server_2005.
                                        if (S_F_List_Server_2005_BW.Where(F => F.Name == datapoint_temp_fl05_bw.Function_Name).Count() > 0)
                                        {
                                            IF_FUNCTIONLIST.F_List_2005 functionlist = S_F_List_Server_2005_BW.First(F => F.Name == datapoint_temp_fl05_bw.Function_Name);
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_1_1, out int_first);
                                            int.TryParse(functionlist.VDI_1_1, out int_second);
                                            datapoint_temp_fl05_bw.VDI_1_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_1_2, out int_first);
                                            int.TryParse(functionlist.VDI_1_2, out int_second);
                                            datapoint_temp_fl05_bw.VDI_1_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_1_3, out int_first);
                                            int.TryParse(functionlist.VDI_1_3, out int_second);
                                            datapoint_temp_fl05_bw.VDI_1_3 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_1_4, out int_first);
                                            int.TryParse(functionlist.VDI_1_4, out int_second);
                                            datapoint_temp_fl05_bw.VDI_1_4 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_1_5, out int_first);
                                            int.TryParse(functionlist.VDI_1_5, out int_second);
                                            // Example: Type AI on hardware communication gives 1
                                            // here; a server entry VDI_1_5 of "0" adds nothing, so
                                            // "1" is written, while with no flag and an entry of
                                            // "0" the result would be empty.
                                            datapoint_temp_fl05_bw.VDI_1_5 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_2_1, out int_first);
                                            int.TryParse(functionlist.VDI_2_1, out int_second);
                                            datapoint_temp_fl05_bw.VDI_2_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_2_2, out int_first);
                                            int.TryParse(functionlist.VDI_2_2, out int_second);
                                            datapoint_temp_fl05_bw.VDI_2_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_2_3, out int_first);
                                            int.TryParse(functionlist.VDI_2_3, out int_second);
                                            datapoint_temp_fl05_bw.VDI_2_3 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_2_4, out int_first);
                                            int.TryParse(functionlist.VDI_2_4, out int_second);
                                            datapoint_temp_fl05_bw.VDI_2_4 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_2_5, out int_first);
                                            int.TryParse(functionlist.VDI_2_5, out int_second);
                                            datapoint_temp_fl05_bw.VDI_2_5 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            datapoint_temp_fl05_bw.VDI_3_1 = functionlist.VDI_3_1;
                                            datapoint_temp_fl05_bw.VDI_3_2 = functionlist.VDI_3_2;
                                            datapoint_temp_fl05_bw.VDI_3_3 = functionlist.VDI_3_3;
                                            datapoint_temp_fl05_bw.VDI_3_4 = functionlist.VDI_3_4;
                                            datapoint_temp_fl05_bw.VDI_3_5 = functionlist.VDI_3_5;
                                            datapoint_temp_fl05_bw.VDI_3_6 = functionlist.VDI_3_6;
                                            datapoint_temp_fl05_bw.VDI_4_1 = functionlist.VDI_4_1;
                                            datapoint_temp_fl05_bw.VDI_4_2 = functionlist.VDI_4_2;
                                            datapoint_temp_fl05_bw.VDI_4_3 = functionlist.VDI_4_3;
                                            datapoint_temp_fl05_bw.VDI_4_4 = functionlist.VDI_4_4;
                                            datapoint_temp_fl05_bw.VDI_4_5 = functionlist.VDI_4_5;
                                            datapoint_temp_fl05_bw.VDI_5_1 = functionlist.VDI_5_1;
                                            datapoint_temp_fl05_bw.VDI_5_2 = functionlist.VDI_5_2;
                                            datapoint_temp_fl05_bw.VDI_5_3 = functionlist.VDI_5_3;
                                            datapoint_temp_fl05_bw.VDI_5_4 = functionlist.VDI_5_4;
                                            datapoint_temp_fl05_bw.VDI_5_5 = functionlist.VDI_5_5;
                                            datapoint_temp_fl05_bw.VDI_5_6 = functionlist.VDI_5_6;
                                            datapoint_temp_fl05_bw.VDI_5_7 = functionlist.VDI_5_7;
                                            datapoint_temp_fl05_bw.VDI_5_8 = functionlist.VDI_5_8;
                                            datapoint_temp_fl05_bw.VDI_6_1 = functionlist.VDI_6_1;
                                            datapoint_temp_fl05_bw.VDI_6_2 = functionlist.VDI_6_2;
                                            datapoint_temp_fl05_bw.VDI_6_3 = functionlist.VDI_6_3;
                                            datapoint_temp_fl05_bw.VDI_6_4 = functionlist.VDI_6_4;
                                            datapoint_temp_fl05_bw.VDI_6_5 = functionlist.VDI_6_5;
                                            datapoint_temp_fl05_bw.VDI_6_6 = functionlist.VDI_6_6;
                                            datapoint_temp_fl05_bw.VDI_6_7 = functionlist.VDI_6_7;
                                            datapoint_temp_fl05_bw.VDI_6_8 = functionlist.VDI_6_8;
                                            datapoint_temp_fl05_bw.VDI_6_9 = functionlist.VDI_6_9;
                                            datapoint_temp_fl05_bw.VDI_6_10 = functionlist.VDI_6_10;
                                            datapoint_temp_fl05_bw.VDI_6_11 = functionlist.VDI_6_11;
                                            datapoint_temp_fl05_bw.VDI_6_12 = functionlist.VDI_6_12;
                                            datapoint_temp_fl05_bw.VDI_6_13 = functionlist.VDI_6_13;
                                            datapoint_temp_fl05_bw.VDI_7_1 = functionlist.VDI_7_1;
                                            datapoint_temp_fl05_bw.VDI_7_2 = functionlist.VDI_7_2;
                                            datapoint_temp_fl05_bw.VDI_7_3 = functionlist.VDI_7_3;
                                            datapoint_temp_fl05_bw.VDI_7_4 = functionlist.VDI_7_4;
                                            datapoint_temp_fl05_bw.VDI_8_1 = functionlist.VDI_8_1;
                                            datapoint_temp_fl05_bw.VDI_8_2 = functionlist.VDI_8_2;
                                            datapoint_temp_fl05_bw.VDI_8_3 = functionlist.VDI_8_3;
                                            datapoint_temp_fl05_bw.VDI_8_4 = functionlist.VDI_8_4;
                                            // The extended fields are copied for server entries
                                            // too, in the same order as in the Local branch.
                                            datapoint_temp_fl05_bw.VDI_1_6 = functionlist.VDI_1_6;
                                            datapoint_temp_fl05_bw.VDI_1_7 = functionlist.VDI_1_7;
                                            datapoint_temp_fl05_bw.VDI_1_8 = functionlist.VDI_1_8;
                                            datapoint_temp_fl05_bw.VDI_1_9 = functionlist.VDI_1_9;
                                            datapoint_temp_fl05_bw.VDI_1_10 = functionlist.VDI_1_10;
                                            datapoint_temp_fl05_bw.VDI_1_11 = functionlist.VDI_1_11;
                                            datapoint_temp_fl05_bw.VDI_3_7 = functionlist.VDI_3_7;
                                            datapoint_temp_fl05_bw.VDI_3_8 = functionlist.VDI_3_8;
                                            datapoint_temp_fl05_bw.VDI_3_9 = functionlist.VDI_3_9;
                                            datapoint_temp_fl05_bw.VDI_3_10 = functionlist.VDI_3_10;
                                            datapoint_temp_fl05_bw.VDI_3_11 = functionlist.VDI_3_11;
                                            datapoint_temp_fl05_bw.VDI_3_12 = functionlist.VDI_3_12;
                                            datapoint_temp_fl05_bw.VDI_6_14 = functionlist.VDI_6_14;
                                            datapoint_temp_fl05_bw.VDI_6_15 = functionlist.VDI_6_15;
                                            datapoint_temp_fl05_bw.VDI_6_16 = functionlist.VDI_6_16;
                                            datapoint_temp_fl05_bw.VDI_6_17 = functionlist.VDI_6_17;
                                            datapoint_temp_fl05_bw.VDI_6_18 = functionlist.VDI_6_18;
                                            datapoint_temp_fl05_bw.VDI_7_5 = functionlist.VDI_7_5;
                                            datapoint_temp_fl05_bw.VDI_7_6 = functionlist.VDI_7_6;
                                            datapoint_temp_fl05_bw.VDI_7_7 = functionlist.VDI_7_7;
                                            datapoint_temp_fl05_bw.VDI_7_8 = functionlist.VDI_7_8;
                                            datapoint_temp_fl05_bw.VDI_7_9 = functionlist.VDI_7_9;
                                            datapoint_temp_fl05_bw.VDI_7_10 = functionlist.VDI_7_10;
                                            datapoint_temp_fl05_bw.VDI_7_11 = functionlist.VDI_7_11;
                                            datapoint_temp_fl05_bw.VDI_7_12 = functionlist.VDI_7_12;
                                            datapoint_temp_fl05_bw.VDI_7_13 = functionlist.VDI_7_13;
                                            datapoint_temp_fl05_bw.VDI_7_14 = functionlist.VDI_7_14;
                                            datapoint_temp_fl05_bw.VDI_7_15 = functionlist.VDI_7_15;
                                            datapoint_temp_fl05_bw.VDI_7_16 = functionlist.VDI_7_16;
                                            datapoint_temp_fl05_bw.VDI_7_17 = functionlist.VDI_7_17;
                                            datapoint_temp_fl05_bw.VDI_7_18 = functionlist.VDI_7_18;
                                            datapoint_temp_fl05_bw.VDI_7_19 = functionlist.VDI_7_19;
                                            datapoint_temp_fl05_bw.VDI_7_20 = functionlist.VDI_7_20;
                                            datapoint_temp_fl05_bw.VDI_7_21 = functionlist.VDI_7_21;
                                            datapoint_temp_fl05_bw.VDI_7_22 = functionlist.VDI_7_22;
                                            datapoint_temp_fl05_bw.VDI_7_23 = functionlist.VDI_7_23;
                                            datapoint_temp_fl05_bw.VDI_7_24 = functionlist.VDI_7_24;
                                            datapoint_temp_fl05_bw.VDI_7_25 = functionlist.VDI_7_25;
                                            datapoint_temp_fl05_bw.VDI_7_26 = functionlist.VDI_7_26;
                                            datapoint_temp_fl05_bw.VDI_7_27 = functionlist.VDI_7_27;
                                            datapoint_temp_fl05_bw.VDI_7_28 = functionlist.VDI_7_28;
                                            datapoint_temp_fl05_bw.VDI_7_29 = functionlist.VDI_7_29;
                                            datapoint_temp_fl05_bw.VDI_7_30 = functionlist.VDI_7_30;
                                            datapoint_temp_fl05_bw.VDI_7_31 = functionlist.VDI_7_31;
                                            datapoint_temp_fl05_bw.VDI_7_32 = functionlist.VDI_7_32;
                                            datapoint_temp_fl05_bw.VDI_7_33 = functionlist.VDI_7_33;
                                            datapoint_temp_fl05_bw.VDI_7_34 = functionlist.VDI_7_34;
                                            datapoint_temp_fl05_bw.VDI_7_35 = functionlist.VDI_7_35;
                                            // The server entry's Description completes the note
                                            // after Function_Note and one space.
                                            datapoint_temp_fl05_bw.VDI_Note = datapoint_temp_fl05_bw.Function_Note + " " + functionlist.Description;
                                        }
                                        else
                                        {
                                            // A name not in the server list gives "!!" with no
                                            // fallback to the other sources.
                                            datapoint_temp_fl05_bw.VDI_Warning = "!!";
                                        }
                                        break;
                                    case "Project":
                                        // Project lookup in this pass; the list is the same one
                                        // the F_List_2005 pass used for Project.
                                        if (S_F_List_Project_2005_BW.Where(F => F.Name == datapoint_temp_fl05_bw.Function_Name).Count() > 0)
                                        {
                                            IF_FUNCTIONLIST.F_List_2005 functionlist = S_F_List_Project_2005_BW.First(F => F.Name == datapoint_temp_fl05_bw.Function_Name);
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_1_1, out int_first);
                                            int.TryParse(functionlist.VDI_1_1, out int_second);
                                            datapoint_temp_fl05_bw.VDI_1_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_1_2, out int_first);
                                            int.TryParse(functionlist.VDI_1_2, out int_second);
                                            datapoint_temp_fl05_bw.VDI_1_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_1_3, out int_first);
                                            int.TryParse(functionlist.VDI_1_3, out int_second);
                                            datapoint_temp_fl05_bw.VDI_1_3 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_1_4, out int_first);
                                            int.TryParse(functionlist.VDI_1_4, out int_second);
                                            datapoint_temp_fl05_bw.VDI_1_4 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_1_5, out int_first);
                                            int.TryParse(functionlist.VDI_1_5, out int_second);
                                            datapoint_temp_fl05_bw.VDI_1_5 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_2_1, out int_first);
                                            int.TryParse(functionlist.VDI_2_1, out int_second);
                                            // Example: Type MO on software communication gives
                                            // VDI_2_1 "1"; with a project entry value of "3" the
                                            // result is "4".
                                            datapoint_temp_fl05_bw.VDI_2_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_2_2, out int_first);
                                            int.TryParse(functionlist.VDI_2_2, out int_second);
                                            datapoint_temp_fl05_bw.VDI_2_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_2_3, out int_first);
                                            int.TryParse(functionlist.VDI_2_3, out int_second);
                                            datapoint_temp_fl05_bw.VDI_2_3 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_2_4, out int_first);
                                            int.TryParse(functionlist.VDI_2_4, out int_second);
                                            datapoint_temp_fl05_bw.VDI_2_4 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl05_bw.VDI_2_5, out int_first);
                                            int.TryParse(functionlist.VDI_2_5, out int_second);
                                            datapoint_temp_fl05_bw.VDI_2_5 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            // Groups 3 to 8 are copied from the project entry
                                            // without summing.
                                            datapoint_temp_fl05_bw.VDI_3_1 = functionlist.VDI_3_1;
                                            datapoint_temp_fl05_bw.VDI_3_2 = functionlist.VDI_3_2;
                                            datapoint_temp_fl05_bw.VDI_3_3 = functionlist.VDI_3_3;
                                            datapoint_temp_fl05_bw.VDI_3_4 = functionlist.VDI_3_4;
                                            datapoint_temp_fl05_bw.VDI_3_5 = functionlist.VDI_3_5;
                                            datapoint_temp_fl05_bw.VDI_3_6 = functionlist.VDI_3_6;
                                            datapoint_temp_fl05_bw.VDI_4_1 = functionlist.VDI_4_1;
                                            datapoint_temp_fl05_bw.VDI_4_2 = functionlist.VDI_4_2;
                                            datapoint_temp_fl05_bw.VDI_4_3 = functionlist.VDI_4_3;
                                            datapoint_temp_fl05_bw.VDI_4_4 = functionlist.VDI_4_4;
                                            datapoint_temp_fl05_bw.VDI_4_5 = functionlist.VDI_4_5;
                                            datapoint_temp_fl05_bw.VDI_5_1 = functionlist.VDI_5_1;
                                            datapoint_temp_fl05_bw.VDI_5_2 = functionlist.VDI_5_2;
                                            datapoint_temp_fl05_bw.VDI_5_3 = functionlist.VDI_5_3;
                                            datapoint_temp_fl05_bw.VDI_5_4 = functionlist.VDI_5_4;
                                            datapoint_temp_fl05_bw.VDI_5_5 = functionlist.VDI_5_5;
                                            datapoint_temp_fl05_bw.VDI_5_6 = functionlist.VDI_5_6;
                                            datapoint_temp_fl05_bw.VDI_5_7 = functionlist.VDI_5_7;
                                            datapoint_temp_fl05_bw.VDI_5_8 = functionlist.VDI_5_8;
                                            datapoint_temp_fl05_bw.VDI_6_1 = functionlist.VDI_6_1;
                                            datapoint_temp_fl05_bw.VDI_6_2 = functionlist.VDI_6_2;
                                            datapoint_temp_fl05_bw.VDI_6_3 = functionlist.VDI_6_3;
                                            datapoint_temp_fl05_bw.VDI_6_4 = functionlist.VDI_6_4;
                                            datapoint_temp_fl05_bw.VDI_6_5 = functionlist.VDI_6_5;
                                            datapoint_temp_fl05_bw.VDI_6_6 = functionlist.VDI_6_6;
                                            datapoint_temp_fl05_bw.VDI_6_7 = functionlist.VDI_6_7;
                                            datapoint_temp_fl05_bw.VDI_6_8 = functionlist.VDI_6_8;
                                            datapoint_temp_fl05_bw.VDI_6_9 = functionlist.VDI_6_9;
                                            datapoint_temp_fl05_bw.VDI_6_10 = functionlist.VDI_6_10;
                                            datapoint_temp_fl05_bw.VDI_6_11 = functionlist.VDI_6_11;
                                            datapoint_temp_fl05_bw.VDI_6_12 = functionlist.VDI_6_12;
                                            datapoint_temp_fl05_bw.VDI_6_13 = functionlist.VDI_6_13;
                                            datapoint_temp_fl05_bw.VDI_7_1 = functionlist.VDI_7_1;
                                            datapoint_temp_fl05_bw.VDI_7_2 = functionlist.VDI_7_2;
                                            datapoint_temp_fl05_bw.VDI_7_3 = functionlist.VDI_7_3;
                                            datapoint_temp_fl05_bw.VDI_7_4 = functionlist.VDI_7_4;
                                            datapoint_temp_fl05_bw.VDI_8_1 = functionlist.VDI_8_1;
                                            datapoint_temp_fl05_bw.VDI_8_2 = functionlist.VDI_8_2;
                                            datapoint_temp_fl05_bw.VDI_8_3 = functionlist.VDI_8_3;
                                            datapoint_temp_fl05_bw.VDI_8_4 = functionlist.VDI_8_4;
                                            // The extended fields are copied for project entries
                                            // as well.
                                            datapoint_temp_fl05_bw.VDI_1_6 = functionlist.VDI_1_6;
                                            datapoint_temp_fl05_bw.VDI_1_7 = functionlist.VDI_1_7;
                                            datapoint_temp_fl05_bw.VDI_1_8 = functionlist.VDI_1_8;
                                            datapoint_temp_fl05_bw.VDI_1_9 = functionlist.VDI_1_9;
                                            datapoint_temp_fl05_bw.VDI_1_10 = functionlist.VDI_1_10;
                                            datapoint_temp_fl05_bw.VDI_1_11 = functionlist.VDI_1_11;
                                            datapoint_temp_fl05_bw.VDI_3_7 = functionlist.VDI_3_7;
                                            datapoint_temp_fl05_bw.VDI_3_8 = functionlist.VDI_3_8;
                                            datapoint_temp_fl05_bw.VDI_3_9 = functionlist.VDI_3_9;
                                            datapoint_temp_fl05_bw.VDI_3_10 = functionlist.VDI_3_10;
                                            datapoint_temp_fl05_bw.VDI_3_11 = functionlist.VDI_3_11;
                                            datapoint_temp_fl05_bw.VDI_3_12 = functionlist.VDI_3_12;
                                            datapoint_temp_fl05_bw.VDI_6_14 = functionlist.VDI_6_14;
                                            datapoint_temp_fl05_bw.VDI_6_15 = functionlist.VDI_6_15;
                                            datapoint_temp_fl05_bw.VDI_6_16 = functionlist.VDI_6_16;
                                            datapoint_temp_fl05_bw.VDI_6_17 = functionlist.VDI_6_17;
                                            datapoint_temp_fl05_bw.VDI_6_18 = functionlist.VDI_6_18;
                                            datapoint_temp_fl05_bw.VDI_7_5 = functionlist.VDI_7_5;
                                            datapoint_temp_fl05_bw.VDI_7_6 = functionlist.VDI_7_6;
                                            datapoint_temp_fl05_bw.VDI_7_7 = functionlist.VDI_7_7;
                                            datapoint_temp_fl05_bw.VDI_7_8 = functionlist.VDI_7_8;
                                            datapoint_temp_fl05_bw.VDI_7_9 = functionlist.VDI_7_9;
                                            datapoint_temp_fl05_bw.VDI_7_10 = functionlist.VDI_7_10;
                                            datapoint_temp_fl05_bw.VDI_7_11 = functionlist.VDI_7_11;
                                            datapoint_temp_fl05_bw.VDI_7_12 = functionlist.VDI_7_12;
                                            datapoint_temp_fl05_bw.VDI_7_13 = functionlist.VDI_7_13;
                                            datapoint_temp_fl05_bw.VDI_7_14 = functionlist.VDI_7_14;
                                            datapoint_temp_fl05_bw.VDI_7_15 = functionlist.VDI_7_15;
                                            datapoint_temp_fl05_bw.VDI_7_16 = functionlist.VDI_7_16;
                                            datapoint_temp_fl05_bw.VDI_7_17 = functionlist.VDI_7_17;
                                            datapoint_temp_fl05_bw.VDI_7_18 = functionlist.VDI_7_18;
                                            datapoint_temp_fl05_bw.VDI_7_19 = functionlist.VDI_7_19;
                                            datapoint_temp_fl05_bw.VDI_7_20 = functionlist.VDI_7_20;
                                            datapoint_temp_fl05_bw.VDI_7_21 = functionlist.VDI_7_21;
                                            datapoint_temp_fl05_bw.VDI_7_22 = functionlist.VDI_7_22;
                                            datapoint_temp_fl05_bw.VDI_7_23 = functionlist.VDI_7_23;
                                            datapoint_temp_fl05_bw.VDI_7_24 = functionlist.VDI_7_24;
                                            datapoint_temp_fl05_bw.VDI_7_25 = functionlist.VDI_7_25;
                                            datapoint_temp_fl05_bw.VDI_7_26 = functionlist.VDI_7_26;
                                            datapoint_temp_fl05_bw.VDI_7_27 = functionlist.VDI_7_27;
                                            datapoint_temp_fl05_bw.VDI_7_28 = functionlist.VDI_7_28;
                                            datapoint_temp_fl05_bw.VDI_7_29 = functionlist.VDI_7_29;
                                            datapoint_temp_fl05_bw.VDI_7_30 = functionlist.VDI_7_30;
                                            datapoint_temp_fl05_bw.VDI_7_31 = functionlist.VDI_7_31;
                                            datapoint_temp_fl05_bw.VDI_7_32 = functionlist.VDI_7_32;
                                            datapoint_temp_fl05_bw.VDI_7_33 = functionlist.VDI_7_33;
                                            datapoint_temp_fl05_bw.VDI_7_34 = functionlist.VDI_7_34;
                                            datapoint_temp_fl05_bw.VDI_7_35 = functionlist.VDI_7_35;
                                            // Same note rule as the other branches: Function_Note,
                                            // one space, Description.
                                            datapoint_temp_fl05_bw.VDI_Note = datapoint_temp_fl05_bw.Function_Note + " " + functionlist.Description;
                                        }
                                        else
                                        {
                                            // A missing project name gets "!!"; the type flags
                                            // stay, the extended fields stay unset.
                                            datapoint_temp_fl05_bw.VDI_Warning = "!!";
                                        }
                                        break;
                                    default:
                                        // Unknown sources are flagged here exactly as in the
                                        // F_List_2005 pass.
                                        datapoint_temp_fl05_bw.VDI_Warning = "!!";
                                        break;
                                }
                                // datapoints05BW gets one entry per datapoint, in the same order
                                // as datapoints and datapoints05.
                                local_component.datapoints05BW.Add(datapoint_temp_fl05_bw);
                            }

                            // Fourth pass: F_List_2021 scoring on a DatapointFL21. Its flags come
                            // from the Type alone rather than from hardware or software
                            // communication, and they live in the three-level VDI_1_x_y fields.
                            foreach (var datapoint in G_M_ED_T_temp)
                            {
                                //F_List_2021
                                DatapointFL21 datapoint_temp_fl21 = new DatapointFL21();
                                // Hidden and Option are not copied to DatapointFL21, as with the
                                // F_List_2005 copies.
                                datapoint_temp_fl21.DatapointID = datapoint.DatapointID;
                                datapoint_temp_fl21.ComponentID = datapoint.ComponentID;
                                datapoint_temp_fl21.PageID = datapoint.PageID;
                                datapoint_temp_fl21.Type = datapoint.Type;
                                datapoint_temp_fl21.Communication = datapoint.Communication;
                                datapoint_temp_fl21.Key = datapoint.Key;
                                datapoint_temp_fl21.Counter = datapoint.Counter;
                                datapoint_temp_fl21.Signal = datapoint.Signal;
                                datapoint_temp_fl21.LVB = datapoint.LVB;
                                datapoint_temp_fl21.Function = datapoint.Function;
                                datapoint_temp_fl21.FunctionShort = datapoint.FunctionShort;
                                datapoint_temp_fl21.FunctionLong = datapoint.FunctionLong;
                                datapoint_temp_fl21.Note = datapoint.Note;
                                datapoint_temp_fl21.Comment = datapoint.Comment;
                                datapoint_temp_fl21.Function_Source = datapoint.Function_Source;
                                datapoint_temp_fl21.Function_Name = datapoint.Function_Name;
                                datapoint_temp_fl21.Function_Note = datapoint.Function_Note;
                                datapoint_temp_fl21.MakroID = datapoint.MakroID;
                                datapoint_temp_fl21.Mark = datapoint.Mark;
                                // The KeyValues repeats the same assignments as the other passes,
                                // so all four copies of a datapoint carry the same key inputs.
                                datapoint_temp_fl21.keyValues = new KeyValues();
                                datapoint_temp_fl21.keyValues.KEY_ASP_NAME = local_component.keyValues.KEY_ASP_NAME;
                                datapoint_temp_fl21.keyValues.KEY_ASP_DESCRIPTION = local_component.keyValues.KEY_ASP_DESCRIPTION;
                                datapoint_temp_fl21.keyValues.KEY_PROPERTY = local_component.keyValues.KEY_PROPERTY;
                                datapoint_temp_fl21.keyValues.KEY_BUILDING = local_component.keyValues.KEY_BUILDING;
                                datapoint_temp_fl21.keyValues.KEY_ASP = local_component.keyValues.KEY_ASP;
                                datapoint_temp_fl21.keyValues.KEY_CPU = local_component.keyValues.KEY_CPU;
                                datapoint_temp_fl21.keyValues.KEY_INSTALLATION = local_component.keyValues.KEY_INSTALLATION;
                                datapoint_temp_fl21.keyValues.KEY_ASSEMBLY = local_component.keyValues.KEY_ASSEMBLY;
                                datapoint_temp_fl21.keyValues.KEY_SYSTEM_NAME = local_component.keyValues.KEY_SYSTEM_NAME;
                                datapoint_temp_fl21.keyValues.KEY_SYSTEM_DESCRIPTION = local_component.keyValues.KEY_SYSTEM_DESCRIPTION;
                                datapoint_temp_fl21.keyValues.KEY_SYSTEM = local_component.keyValues.KEY_SYSTEM;
                                datapoint_temp_fl21.keyValues.KEY_SYSTEM_TYP = ProjectPageASP.KEY_SYSTEM_TYP;
                                datapoint_temp_fl21.keyValues.KEY_TYP = local_component.keyValues.KEY_TYP;
                                datapoint_temp_fl21.keyValues.KEY_PAGE_NAME = local_component.keyValues.KEY_PAGE_NAME;
                                datapoint_temp_fl21.keyValues.KEY_PAGE_DESCRIPTION = local_component.keyValues.KEY_PAGE_DESCRIPTION;

                                datapoint_temp_fl21.keyValues.KEY_COMPONENT_SIGN = local_component.keyValues.KEY_COMPONENT_SIGN;
                                datapoint_temp_fl21.keyValues.KEY_COMPONENT_COUNT = local_component.keyValues.KEY_COMPONENT_COUNT;
                                datapoint_temp_fl21.keyValues.KEY_COMPONENT_FUNCTION = local_component.keyValues.KEY_COMPONENT_FUNCTION;
                                datapoint_temp_fl21.keyValues.KEY_COMPONENT_ENGRAVED = local_component.keyValues.KEY_COMPONENT_ENGRAVED;
                                datapoint_temp_fl21.keyValues.KEY_COMPONENT_INSTALLATION = local_component.keyValues.KEY_COMPONENT_INSTALLATION;
                                datapoint_temp_fl21.keyValues.KEY_COMPONENT_FUNCTIONPLACE = local_component.keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                datapoint_temp_fl21.keyValues.KEY_COMPONENT_SYMBOL = local_component.keyValues.KEY_COMPONENT_SYMBOL;
                                datapoint_temp_fl21.keyValues.KEY_COMPONENT_TECHNICAL = local_component.keyValues.KEY_COMPONENT_TECHNICAL;
                                datapoint_temp_fl21.keyValues.KEY_COMPONENT_LEVEL = local_component.keyValues.KEY_COMPONENT_LEVEL;
                                datapoint_temp_fl21.keyValues.KEY_COMPONENT_ROOM = local_component.keyValues.KEY_COMPONENT_ROOM;
                                datapoint_temp_fl21.keyValues.KEY_COMPONENT_SEGMENT = local_component.keyValues.KEY_COMPONENT_SEGMENT;
                                datapoint_temp_fl21.keyValues.KEY_COMPONENT_MARK = local_component.keyValues.KEY_COMPONENT_MARK;

                                datapoint_temp_fl21.keyValues.KEY_DATAPOINT_SIGN = datapoint.Key;
                                datapoint_temp_fl21.keyValues.KEY_DATAPOINT_COUNTER = datapoint.Counter;
                                datapoint_temp_fl21.keyValues.KEY_DATAPOINT_TYPE = datapoint.Type;
                                datapoint_temp_fl21.keyValues.KEY_DATAPOINT_COMMUNICATION = datapoint.Communication;
                                datapoint_temp_fl21.keyValues.KEY_DATAPOINT_LVB = datapoint.LVB;
                                datapoint_temp_fl21.keyValues.KEY_DATAPOINT_SIGNAL = datapoint.Signal;
                                datapoint_temp_fl21.keyValues.KEY_DATAPOINT_FUNCTION = datapoint.Function;
                                datapoint_temp_fl21.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = datapoint.FunctionShort;
                                datapoint_temp_fl21.keyValues.KEY_DATAPOINT_FUNCTION_LONG = datapoint.FunctionLong;
                                datapoint_temp_fl21.keyValues.KEY_LOCAL_SYSTEM_NAME = local_component.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                datapoint_temp_fl21.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = local_component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                                datapoint_temp_fl21.keyValues.KEY_LOCAL_SYSTEM = local_component.keyValues.KEY_LOCAL_SYSTEM;
                                // VDI_Communication starts as the datapoint's Communication and is
                                // cleared only by the check below.
                                datapoint_temp_fl21.VDI_Communication = datapoint_temp_fl21.Communication;


                                if (G_DropCache.G.Datapoint_Communication.Any(C => C.Name == datapoint_temp_fl21.Communication))
                                {
                                    DropCommunicationCache temp_communication = G_DropCache.G.Datapoint_Communication.First(C => C.Name == datapoint_temp_fl21.Communication);
                                    // VDI_Communication is emptied when the Type is "VDI" or the
                                    // cache entry's Function is "function hidden" or "function". A
                                    // communication name missing from the cache keeps its text, as
                                    // does one whose Function is anything else, such as
                                    // "hardware".
                                    if ((datapoint_temp_fl21.Type == "VDI") || (temp_communication.Function == "function hidden") || (temp_communication.Function == "function")) datapoint_temp_fl21.VDI_Communication = "";
                                }

                                // Unlike the F_List_2005 passes, these flags are set for every
                                // datapoint whatever its communication, including "??" or a name
                                // missing from the cache.
                                if ((datapoint_temp_fl21.Type == "AI")) datapoint_temp_fl21.VDI_1_1_1 = "1";
                                // BI, ZE and MI share VDI_1_1_2, and BO and MO share VDI_1_1_4;
                                // each Type sets at most one flag because the checks test distinct
                                // values.
                                if ((datapoint_temp_fl21.Type == "BI") || (datapoint_temp_fl21.Type == "ZE") || (datapoint_temp_fl21.Type == "MI")) datapoint_temp_fl21.VDI_1_1_2 = "1";
                                if ((datapoint_temp_fl21.Type == "AO")) datapoint_temp_fl21.VDI_1_1_3 = "1";
                                if ((datapoint_temp_fl21.Type == "BO") || (datapoint_temp_fl21.Type == "MO")) datapoint_temp_fl21.VDI_1_1_4 = "1";
                                if ((datapoint_temp_fl21.Type == "AV")) datapoint_temp_fl21.VDI_1_2_1 = "1";
                                if ((datapoint_temp_fl21.Type == "BV") || (datapoint_temp_fl21.Type == "MV")) datapoint_temp_fl21.VDI_1_2_2 = "1";
                                if ((datapoint_temp_fl21.Type == "SCHED")) datapoint_temp_fl21.VDI_1_3_1 = "1";
                                if ((datapoint_temp_fl21.Type == "CAL")) datapoint_temp_fl21.VDI_1_3_2 = "1";
                                if ((datapoint_temp_fl21.Type == "NC")) datapoint_temp_fl21.VDI_1_3_3 = "1";
                                if ((datapoint_temp_fl21.Type == "TLOG")) datapoint_temp_fl21.VDI_1_3_4 = "1";
                                // Five Types, KO, DEV, LP, EE and SV, share VDI_1_3_5. A Type not
                                // listed in any of these checks, such as "VDI", leaves all group-1
                                // fields unset.
                                if ((datapoint_temp_fl21.Type == "KO") || (datapoint_temp_fl21.Type == "DEV") || (datapoint_temp_fl21.Type == "LP") || (datapoint_temp_fl21.Type == "EE") || (datapoint_temp_fl21.Type == "SV")) datapoint_temp_fl21.VDI_1_3_5 = "1";

                                // Key building is the same as in the F_List_2005 passes, from this
                                // object's own KeyValues.
                                datapoint_temp_fl21.S_KEY_DATAPOINT = if_key.Create_Datapoint_Key(datapoint_temp_fl21.keyValues);
                                datapoint_temp_fl21.S_KEY_DATAPOINT_LABEL = if_key.Create_Datapoint_Label_Key(datapoint_temp_fl21.keyValues);
                                datapoint_temp_fl21.S_KEY_COMPONENT = if_key.Create_Component_Key(datapoint_temp_fl21.keyValues);
                                datapoint_temp_fl21.S_KEY_COMPONENT_LABEL = if_key.Create_Component_Label_Key(datapoint_temp_fl21.keyValues);
                                // Same "%" system rule as in the earlier passes: local system
                                // values when the page system is "%", page values otherwise.
                                if (datapoint_temp_fl21.keyValues.KEY_SYSTEM == "%")
                                {
                                    datapoint_temp_fl21.S_KEY_SYSTEM = datapoint_temp_fl21.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                    datapoint_temp_fl21.S_KEY_SYSTEM_DESCRIPTION = datapoint_temp_fl21.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                                }
                                else
                                {
                                    datapoint_temp_fl21.S_KEY_SYSTEM = datapoint_temp_fl21.keyValues.KEY_SYSTEM_NAME;
                                    datapoint_temp_fl21.S_KEY_SYSTEM_DESCRIPTION = datapoint_temp_fl21.keyValues.KEY_SYSTEM_DESCRIPTION;
                                }
                                datapoint_temp_fl21.key_datapoint = if_key.Create_Datapoint_Key(datapoint_temp_fl21.keyValues);
                                datapoint_temp_fl21.key_datapoint_label = if_key.Create_Datapoint_Label_Key(datapoint_temp_fl21.keyValues);
                                datapoint_temp_fl21.system_name = local_component.system_name;
                                datapoint_temp_fl21.system_description = local_component.system_description;
                                datapoint_temp_fl21.key_system = local_component.key_system;
                                datapoint_temp_fl21.key_asp = local_component.key_asp;
                                datapoint_temp_fl21.key_component = local_component.key_component;
                                datapoint_temp_fl21.key_component_label = local_component.key_component_label;
                                // VDI_Key and VDI_Label copy the datapoint key and label; VDI_Note
                                // is emptied and filled only on a match.
                                datapoint_temp_fl21.VDI_Key = datapoint_temp_fl21.S_KEY_DATAPOINT;
                                datapoint_temp_fl21.VDI_Label = datapoint_temp_fl21.S_KEY_DATAPOINT_LABEL;
                                datapoint_temp_fl21.VDI_Note = "";

                                // The int pair is again local to this loop body and reset before
                                // each parse.
                                int int_first;
                                int int_second;
                                // The 2021 lists are selected by the same three Function_Source
                                // names; anything else is flagged in the default branch.
                                switch (datapoint_temp_fl21.Function_Source)
                                {
                                    case "Local":
                                        // Local 2021 lookup by exact Name; the Count check guards
                                        // First, and the first of several equal names wins.
                                        if (S_F_List_Local_2021.Where(F => F.Name == datapoint_temp_fl21.Function_Name).Count() > 0)
                                        {
                                            IF_FUNCTIONLIST.F_List_2021 functionlist = S_F_List_Local_2021.First(F => F.Name == datapoint_temp_fl21.Function_Name);
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_1_1, out int_first);
                                            int.TryParse(functionlist.VDI_1_1_1, out int_second);
                                            // Only the group-1 fields are summed in the 2021
                                            // scheme. Example: Type AI sets VDI_1_1_1 to "1"; an
                                            // entry VDI_1_1_1 of "1" gives "2", and an empty entry
                                            // value leaves "1".
                                            datapoint_temp_fl21.VDI_1_1_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_1_2, out int_first);
                                            int.TryParse(functionlist.VDI_1_1_2, out int_second);
                                            datapoint_temp_fl21.VDI_1_1_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_1_3, out int_first);
                                            int.TryParse(functionlist.VDI_1_1_3, out int_second);
                                            datapoint_temp_fl21.VDI_1_1_3 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_1_4, out int_first);
                                            int.TryParse(functionlist.VDI_1_1_4, out int_second);
                                            datapoint_temp_fl21.VDI_1_1_4 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_2_1, out int_first);
                                            int.TryParse(functionlist.VDI_1_2_1, out int_second);
                                            // Example: Type AV sets VDI_1_2_1 to "1"; with no
                                            // entry value the field stays "1", and for any other
                                            // Type it stays empty unless the entry holds a nonzero
                                            // number.
                                            datapoint_temp_fl21.VDI_1_2_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_2_2, out int_first);
                                            int.TryParse(functionlist.VDI_1_2_2, out int_second);
                                            datapoint_temp_fl21.VDI_1_2_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_3_1, out int_first);
                                            int.TryParse(functionlist.VDI_1_3_1, out int_second);
                                            // Group 1_3 sums work the same way; for Type SCHED the
                                            // flag lands in VDI_1_3_1 before the entry value is
                                            // added.
                                            datapoint_temp_fl21.VDI_1_3_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_3_2, out int_first);
                                            int.TryParse(functionlist.VDI_1_3_2, out int_second);
                                            datapoint_temp_fl21.VDI_1_3_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_3_3, out int_first);
                                            int.TryParse(functionlist.VDI_1_3_3, out int_second);
                                            datapoint_temp_fl21.VDI_1_3_3 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_3_4, out int_first);
                                            int.TryParse(functionlist.VDI_1_3_4, out int_second);
                                            datapoint_temp_fl21.VDI_1_3_4 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_3_5, out int_first);
                                            int.TryParse(functionlist.VDI_1_3_5, out int_second);
                                            datapoint_temp_fl21.VDI_1_3_5 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            // Groups 2 and 3 are copied from the entry without
                                            // summing, overwriting whatever the object held.
                                            datapoint_temp_fl21.VDI_2_1_1 = functionlist.VDI_2_1_1;
                                            datapoint_temp_fl21.VDI_2_1_2 = functionlist.VDI_2_1_2;
                                            datapoint_temp_fl21.VDI_2_2_1 = functionlist.VDI_2_2_1;
                                            datapoint_temp_fl21.VDI_2_2_2 = functionlist.VDI_2_2_2;
                                            datapoint_temp_fl21.VDI_2_2_3 = functionlist.VDI_2_2_3;
                                            datapoint_temp_fl21.VDI_2_2_4 = functionlist.VDI_2_2_4;
                                            datapoint_temp_fl21.VDI_2_2_5 = functionlist.VDI_2_2_5;
                                            datapoint_temp_fl21.VDI_2_2_6 = functionlist.VDI_2_2_6;
                                            datapoint_temp_fl21.VDI_2_2_7 = functionlist.VDI_2_2_7;
                                            datapoint_temp_fl21.VDI_2_2_8 = functionlist.VDI_2_2_8;
                                            datapoint_temp_fl21.VDI_2_2_9 = functionlist.VDI_2_2_9;
                                            datapoint_temp_fl21.VDI_2_2_10 = functionlist.VDI_2_2_10;
                                            datapoint_temp_fl21.VDI_2_2_11 = functionlist.VDI_2_2_11;
                                            datapoint_temp_fl21.VDI_2_2_12 = functionlist.VDI_2_2_12;
                                            datapoint_temp_fl21.VDI_2_3_1 = functionlist.VDI_2_3_1;
                                            datapoint_temp_fl21.VDI_2_3_2 = functionlist.VDI_2_3_2;
                                            datapoint_temp_fl21.VDI_2_3_3 = functionlist.VDI_2_3_3;
                                            datapoint_temp_fl21.VDI_2_3_4 = functionlist.VDI_2_3_4;
                                            datapoint_temp_fl21.VDI_2_3_5 = functionlist.VDI_2_3_5;
                                            datapoint_temp_fl21.VDI_2_3_6 = functionlist.VDI_2_3_6;
                                            datapoint_temp_fl21.VDI_2_3_7 = functionlist.VDI_2_3_7;
                                            datapoint_temp_fl21.VDI_2_3_8 = functionlist.VDI_2_3_8;
                                            datapoint_temp_fl21.VDI_2_3_9 = functionlist.VDI_2_3_9;
                                            datapoint_temp_fl21.VDI_2_4_1 = functionlist.VDI_2_4_1;
                                            datapoint_temp_fl21.VDI_2_4_2 = functionlist.VDI_2_4_2;
                                            datapoint_temp_fl21.VDI_2_4_3 = functionlist.VDI_2_4_3;
                                            datapoint_temp_fl21.VDI_2_4_4 = functionlist.VDI_2_4_4;
                                            datapoint_temp_fl21.VDI_2_4_5 = functionlist.VDI_2_4_5;
                                            datapoint_temp_fl21.VDI_2_5_1 = functionlist.VDI_2_5_1;
                                            datapoint_temp_fl21.VDI_2_5_2 = functionlist.VDI_2_5_2;
                                            datapoint_temp_fl21.VDI_2_5_3 = functionlist.VDI_2_5_3;
                                            datapoint_temp_fl21.VDI_2_5_4 = functionlist.VDI_2_5_4;
                                            datapoint_temp_fl21.VDI_2_6_1 = functionlist.VDI_2_6_1;
                                            datapoint_temp_fl21.VDI_2_6_2 = functionlist.VDI_2_6_2;
                                            datapoint_temp_fl21.VDI_2_6_3 = functionlist.VDI_2_6_3;
                                            datapoint_temp_fl21.VDI_2_6_4 = functionlist.VDI_2_6_4;
                                            datapoint_temp_fl21.VDI_2_6_5 = functionlist.VDI_2_6_5;
                                            datapoint_temp_fl21.VDI_2_7_1 = functionlist.VDI_2_7_1;

                                            // VDI_3_1_1 to VDI_3_1_6 are the last fields copied
                                            // from the local entry.
                                            datapoint_temp_fl21.VDI_3_1_1 = functionlist.VDI_3_1_1;
                                            datapoint_temp_fl21.VDI_3_1_2 = functionlist.VDI_3_1_2;
                                            datapoint_temp_fl21.VDI_3_1_3 = functionlist.VDI_3_1_3;
                                            datapoint_temp_fl21.VDI_3_1_4 = functionlist.VDI_3_1_4;
                                            datapoint_temp_fl21.VDI_3_1_5 = functionlist.VDI_3_1_5;
                                            datapoint_temp_fl21.VDI_3_1_6 = functionlist.VDI_3_1_6;
                                            // The note is Function_Note, one space, then the
                                            // entry's Description.
                                            datapoint_temp_fl21.VDI_Note = datapoint_temp_fl21.Function_Note + " " + functionlist.Description;
                                        }
                                        else
                                        {
                                            // Unmatched local names get "!!" while the Type flag
                                            // in group 1 remains.
                                            datapoint_temp_fl21.VDI_Warning = "!!";
                                        }
                                        break;
                                    case "Server":
                                        // Server 2021 lookup; the rules are identical to the Local
                                        // branch and only the list differs.
                                        if (S_F_List_Server_2021.Where(F => F.Name == datapoint_temp_fl21.Function_Name).Count() > 0)
                                        {
                                            IF_FUNCTIONLIST.F_List_2021 functionlist = S_F_List_Server_2021.First(F => F.Name == datapoint_temp_fl21.Function_Name);
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_1_1, out int_first);
                                            int.TryParse(functionlist.VDI_1_1_1, out int_second);
                                            datapoint_temp_fl21.VDI_1_1_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_1_2, out int_first);
                                            int.TryParse(functionlist.VDI_1_1_2, out int_second);
                                            // Example: Type ZE sets VDI_1_1_2 to "1"; a server
                                            // entry value of "2" gives "3".
                                            datapoint_temp_fl21.VDI_1_1_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_1_3, out int_first);
                                            int.TryParse(functionlist.VDI_1_1_3, out int_second);
                                            datapoint_temp_fl21.VDI_1_1_3 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_1_4, out int_first);
                                            int.TryParse(functionlist.VDI_1_1_4, out int_second);
                                            datapoint_temp_fl21.VDI_1_1_4 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_2_1, out int_first);
                                            int.TryParse(functionlist.VDI_1_2_1, out int_second);
                                            datapoint_temp_fl21.VDI_1_2_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_2_2, out int_first);
                                            int.TryParse(functionlist.VDI_1_2_2, out int_second);
                                            datapoint_temp_fl21.VDI_1_2_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_3_1, out int_first);
                                            int.TryParse(functionlist.VDI_1_3_1, out int_second);
                                            datapoint_temp_fl21.VDI_1_3_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_3_2, out int_first);
                                            int.TryParse(functionlist.VDI_1_3_2, out int_second);
                                            datapoint_temp_fl21.VDI_1_3_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_3_3, out int_first);
                                            int.TryParse(functionlist.VDI_1_3_3, out int_second);
                                            datapoint_temp_fl21.VDI_1_3_3 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_3_4, out int_first);
                                            int.TryParse(functionlist.VDI_1_3_4, out int_second);
                                            datapoint_temp_fl21.VDI_1_3_4 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_3_5, out int_first);
                                            int.TryParse(functionlist.VDI_1_3_5, out int_second);
                                            datapoint_temp_fl21.VDI_1_3_5 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            // Groups 2 and 3 are copied from the server entry as
                                            // they are.
                                            datapoint_temp_fl21.VDI_2_1_1 = functionlist.VDI_2_1_1;
                                            datapoint_temp_fl21.VDI_2_1_2 = functionlist.VDI_2_1_2;
                                            datapoint_temp_fl21.VDI_2_2_1 = functionlist.VDI_2_2_1;
                                            datapoint_temp_fl21.VDI_2_2_2 = functionlist.VDI_2_2_2;
                                            datapoint_temp_fl21.VDI_2_2_3 = functionlist.VDI_2_2_3;
                                            datapoint_temp_fl21.VDI_2_2_4 = functionlist.VDI_2_2_4;
                                            datapoint_temp_fl21.VDI_2_2_5 = functionlist.VDI_2_2_5;
                                            datapoint_temp_fl21.VDI_2_2_6 = functionlist.VDI_2_2_6;
                                            datapoint_temp_fl21.VDI_2_2_7 = functionlist.VDI_2_2_7;
                                            datapoint_temp_fl21.VDI_2_2_8 = functionlist.VDI_2_2_8;
                                            datapoint_temp_fl21.VDI_2_2_9 = functionlist.VDI_2_2_9;
                                            datapoint_temp_fl21.VDI_2_2_10 = functionlist.VDI_2_2_10;
                                            datapoint_temp_fl21.VDI_2_2_11 = functionlist.VDI_2_2_11;
                                            datapoint_temp_fl21.VDI_2_2_12 = functionlist.VDI_2_2_12;
                                            datapoint_temp_fl21.VDI_2_3_1 = functionlist.VDI_2_3_1;
                                            datapoint_temp_fl21.VDI_2_3_2 = functionlist.VDI_2_3_2;
                                            datapoint_temp_fl21.VDI_2_3_3 = functionlist.VDI_2_3_3;
                                            datapoint_temp_fl21.VDI_2_3_4 = functionlist.VDI_2_3_4;
                                            datapoint_temp_fl21.VDI_2_3_5 = functionlist.VDI_2_3_5;
                                            datapoint_temp_fl21.VDI_2_3_6 = functionlist.VDI_2_3_6;
                                            datapoint_temp_fl21.VDI_2_3_7 = functionlist.VDI_2_3_7;
                                            datapoint_temp_fl21.VDI_2_3_8 = functionlist.VDI_2_3_8;
                                            datapoint_temp_fl21.VDI_2_3_9 = functionlist.VDI_2_3_9;
                                            datapoint_temp_fl21.VDI_2_4_1 = functionlist.VDI_2_4_1;
                                            datapoint_temp_fl21.VDI_2_4_2 = functionlist.VDI_2_4_2;
                                            datapoint_temp_fl21.VDI_2_4_3 = functionlist.VDI_2_4_3;
                                            datapoint_temp_fl21.VDI_2_4_4 = functionlist.VDI_2_4_4;
                                            datapoint_temp_fl21.VDI_2_4_5 = functionlist.VDI_2_4_5;
                                            datapoint_temp_fl21.VDI_2_5_1 = functionlist.VDI_2_5_1;
                                            datapoint_temp_fl21.VDI_2_5_2 = functionlist.VDI_2_5_2;
                                            datapoint_temp_fl21.VDI_2_5_3 = functionlist.VDI_2_5_3;
                                            datapoint_temp_fl21.VDI_2_5_4 = functionlist.VDI_2_5_4;
                                            datapoint_temp_fl21.VDI_2_6_1 = functionlist.VDI_2_6_1;
                                            datapoint_temp_fl21.VDI_2_6_2 = functionlist.VDI_2_6_2;
                                            datapoint_temp_fl21.VDI_2_6_3 = functionlist.VDI_2_6_3;
                                            datapoint_temp_fl21.VDI_2_6_4 = functionlist.VDI_2_6_4;
                                            datapoint_temp_fl21.VDI_2_6_5 = functionlist.VDI_2_6_5;
                                            datapoint_temp_fl21.VDI_2_7_1 = functionlist.VDI_2_7_1;

                                            datapoint_temp_fl21.VDI_3_1_1 = functionlist.VDI_3_1_1;
                                            datapoint_temp_fl21.VDI_3_1_2 = functionlist.VDI_3_1_2;
                                            datapoint_temp_fl21.VDI_3_1_3 = functionlist.VDI_3_1_3;
                                            datapoint_temp_fl21.VDI_3_1_4 = functionlist.VDI_3_1_4;
                                            datapoint_temp_fl21.VDI_3_1_5 = functionlist.VDI_3_1_5;
                                            datapoint_temp_fl21.VDI_3_1_6 = functionlist.VDI_3_1_6;
                                            // The server entry's Description is appended after
                                            // Function_Note and one space.
                                            datapoint_temp_fl21.VDI_Note = datapoint_temp_fl21.Function_Note + " " + functionlist.Description;
                                        }
                                        else
                                        {
                                            // A name missing from the server list is flagged with
                                            // "!!"; no other list is tried.
                                            datapoint_temp_fl21.VDI_Warning = "!!";
                                        }
                                        break;
                                    case "Project":
                                        // Project 2021 lookup with the same exact Name match and
                                        // first-match rule.
                                        if (S_F_List_Project_2021.Where(F => F.Name == datapoint_temp_fl21.Function_Name).Count() > 0)
                                        {
                                            IF_FUNCTIONLIST.F_List_2021 functionlist = S_F_List_Project_2021.First(F => F.Name == datapoint_temp_fl21.Function_Name);
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_1_1, out int_first);
                                            int.TryParse(functionlist.VDI_1_1_1, out int_second);
                                            datapoint_temp_fl21.VDI_1_1_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_1_2, out int_first);
                                            int.TryParse(functionlist.VDI_1_1_2, out int_second);
                                            datapoint_temp_fl21.VDI_1_1_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_1_3, out int_first);
                                            int.TryParse(functionlist.VDI_1_1_3, out int_second);
                                            datapoint_temp_fl21.VDI_1_1_3 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_1_4, out int_first);
                                            int.TryParse(functionlist.VDI_1_1_4, out int_second);
                                            datapoint_temp_fl21.VDI_1_1_4 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_2_1, out int_first);
                                            int.TryParse(functionlist.VDI_1_2_1, out int_second);
                                            datapoint_temp_fl21.VDI_1_2_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_2_2, out int_first);
                                            int.TryParse(functionlist.VDI_1_2_2, out int_second);
                                            // Example: Type MV sets VDI_1_2_2 to "1"; a project
                                            // entry value of "-1" parses as -1, the sum is 0, and
                                            // the field becomes empty.
                                            datapoint_temp_fl21.VDI_1_2_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_3_1, out int_first);
                                            int.TryParse(functionlist.VDI_1_3_1, out int_second);
                                            datapoint_temp_fl21.VDI_1_3_1 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_3_2, out int_first);
                                            int.TryParse(functionlist.VDI_1_3_2, out int_second);
                                            datapoint_temp_fl21.VDI_1_3_2 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_3_3, out int_first);
                                            int.TryParse(functionlist.VDI_1_3_3, out int_second);
                                            datapoint_temp_fl21.VDI_1_3_3 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_3_4, out int_first);
                                            int.TryParse(functionlist.VDI_1_3_4, out int_second);
                                            datapoint_temp_fl21.VDI_1_3_4 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            int_first = 0;
                                            int_second = 0;
                                            int.TryParse(datapoint_temp_fl21.VDI_1_3_5, out int_first);
                                            int.TryParse(functionlist.VDI_1_3_5, out int_second);
                                            datapoint_temp_fl21.VDI_1_3_5 = (int_first + int_second).ToString() == "0" ? "" : (int_first + int_second).ToString();
                                            // Groups 2 and 3 come from the project entry without
                                            // summing.
                                            datapoint_temp_fl21.VDI_2_1_1 = functionlist.VDI_2_1_1;
                                            datapoint_temp_fl21.VDI_2_1_2 = functionlist.VDI_2_1_2;
                                            datapoint_temp_fl21.VDI_2_2_1 = functionlist.VDI_2_2_1;
                                            datapoint_temp_fl21.VDI_2_2_2 = functionlist.VDI_2_2_2;
                                            datapoint_temp_fl21.VDI_2_2_3 = functionlist.VDI_2_2_3;
                                            datapoint_temp_fl21.VDI_2_2_4 = functionlist.VDI_2_2_4;
                                            datapoint_temp_fl21.VDI_2_2_5 = functionlist.VDI_2_2_5;
                                            datapoint_temp_fl21.VDI_2_2_6 = functionlist.VDI_2_2_6;
                                            datapoint_temp_fl21.VDI_2_2_7 = functionlist.VDI_2_2_7;
                                            datapoint_temp_fl21.VDI_2_2_8 = functionlist.VDI_2_2_8;
                                            datapoint_temp_fl21.VDI_2_2_9 = functionlist.VDI_2_2_9;
                                            datapoint_temp_fl21.VDI_2_2_10 = functionlist.VDI_2_2_10;
                                            datapoint_temp_fl21.VDI_2_2_11 = functionlist.VDI_2_2_11;
                                            datapoint_temp_fl21.VDI_2_2_12 = functionlist.VDI_2_2_12;
                                            datapoint_temp_fl21.VDI_2_3_1 = functionlist.VDI_2_3_1;
                                            datapoint_temp_fl21.VDI_2_3_2 = functionlist.VDI_2_3_2;
                                            datapoint_temp_fl21.VDI_2_3_3 = functionlist.VDI_2_3_3;
                                            datapoint_temp_fl21.VDI_2_3_4 = functionlist.VDI_2_3_4;
                                            datapoint_temp_fl21.VDI_2_3_5 = functionlist.VDI_2_3_5;
                                            datapoint_temp_fl21.VDI_2_3_6 = functionlist.VDI_2_3_6;
                                            datapoint_temp_fl21.VDI_2_3_7 = functionlist.VDI_2_3_7;
                                            datapoint_temp_fl21.VDI_2_3_8 = functionlist.VDI_2_3_8;
                                            datapoint_temp_fl21.VDI_2_3_9 = functionlist.VDI_2_3_9;
                                            datapoint_temp_fl21.VDI_2_4_1 = functionlist.VDI_2_4_1;
                                            datapoint_temp_fl21.VDI_2_4_2 = functionlist.VDI_2_4_2;
                                            datapoint_temp_fl21.VDI_2_4_3 = functionlist.VDI_2_4_3;
                                            datapoint_temp_fl21.VDI_2_4_4 = functionlist.VDI_2_4_4;
                                            datapoint_temp_fl21.VDI_2_4_5 = functionlist.VDI_2_4_5;
                                            datapoint_temp_fl21.VDI_2_5_1 = functionlist.VDI_2_5_1;
                                            datapoint_temp_fl21.VDI_2_5_2 = functionlist.VDI_2_5_2;
                                            datapoint_temp_fl21.VDI_2_5_3 = functionlist.VDI_2_5_3;
                                            datapoint_temp_fl21.VDI_2_5_4 = functionlist.VDI_2_5_4;
                                            datapoint_temp_fl21.VDI_2_6_1 = functionlist.VDI_2_6_1;
                                            datapoint_temp_fl21.VDI_2_6_2 = functionlist.VDI_2_6_2;
                                            datapoint_temp_fl21.VDI_2_6_3 = functionlist.VDI_2_6_3;
                                            datapoint_temp_fl21.VDI_2_6_4 = functionlist.VDI_2_6_4;
                                            datapoint_temp_fl21.VDI_2_6_5 = functionlist.VDI_2_6_5;
                                            datapoint_temp_fl21.VDI_2_7_1 = functionlist.VDI_2_7_1;

                                            datapoint_temp_fl21.VDI_3_1_1 = functionlist.VDI_3_1_1;
                                            datapoint_temp_fl21.VDI_3_1_2 = functionlist.VDI_3_1_2;
                                            datapoint_temp_fl21.VDI_3_1_3 = functionlist.VDI_3_1_3;
                                            datapoint_temp_fl21.VDI_3_1_4 = functionlist.VDI_3_1_4;
                                            datapoint_temp_fl21.VDI_3_1_5 = functionlist.VDI_3_1_5;
                                            datapoint_temp_fl21.VDI_3_1_6 = functionlist.VDI_3_1_6;
                                            // Same note rule: Function_Note, one space,
                                            // Description.
                                            datapoint_temp_fl21.VDI_Note = datapoint_temp_fl21.Function_Note + " " + functionlist.Description;
                                        }
                                        else
                                        {
                                            // A missing project name gets "!!"; the group-1 type
                                            // flag stays in place.
                                            datapoint_temp_fl21.VDI_Warning = "!!";
                                        }
                                        break;
                                    default:
                                        // Any Function_Source outside the three names is flagged
                                        // here.
                                        datapoint_temp_fl21.VDI_Warning = "!!";
                                        break;
                                }
                                // datapoints21 gets one entry per datapoint, in the same order as
                                // the other three datapoint lists.
                                local_component.datapoints21.Add(datapoint_temp_fl21);
                            }

                            // Generate wires

                            foreach (var wire in G_M_EW_T.Where(W => W.ComponentID == local_component.ComponentID).ToList())
                            {
                                // Wires are matched to the component by ComponentID from the
                                // page's wire list and rebuilt as new ExcelWire objects.
                                ExcelWire local_wire = new ExcelWire();
                                local_wire.WireID = wire.WireID;
                                local_wire.Key = wire.Key;
                                local_wire.Counter = wire.Counter;
                                local_wire.Function = wire.Function;

                                // A Startpoint of exactly "?" is replaced by the page's
                                // KEY_STARTPOINTWIRE; any other value, including an empty one, is
                                // kept. Example: "?" with a page value of "X1" gives "X1".
                                local_wire.Startpoint = wire.Startpoint == "?" ? ProjectPageASP.KEY_STARTPOINTWIRE : wire.Startpoint;

                                // Startpoint_ID is copied as it is, even when Startpoint was
                                // replaced from the page.
                                local_wire.Startpoint_ID = wire.Startpoint_ID;
                                local_wire.Comment = wire.Comment;
                                local_wire.Note = wire.Note;
                                local_wire.Consumer = wire.Consumer;
                                local_wire.Type = wire.Type;
                                local_wire.Gauge = wire.Gauge;
                                local_wire.Voltage = wire.Voltage;
                                local_wire.Current = wire.Current;
                                local_wire.Power = wire.Power;
                                local_wire.Mark = wire.Mark;
                                local_wire.Distance = wire.Distance;
                                local_wire.ConnectionPoints = wire.ConnectionPoints;
                                local_wire.MakroID = wire.MakroID;
                                local_wire.ComponentID = wire.ComponentID;
                                local_wire.PageID = wire.PageID;
                                // key_wire starts empty and is set once the KeyValues below is
                                // complete.
                                local_wire.key_wire = "";

                                // The wire's KeyValues takes its context and component fields from
                                // the component, blanks the datapoint fields and adds the wire's
                                // own Key, Counter and Function.
                                local_wire.keyValues = new KeyValues();
                                local_wire.keyValues = new KeyValues();
                                local_wire.keyValues.KEY_ASP_NAME = local_component.keyValues.KEY_ASP_NAME;
                                local_wire.keyValues.KEY_ASP_DESCRIPTION = local_component.keyValues.KEY_ASP_DESCRIPTION;
                                local_wire.keyValues.KEY_PROPERTY = local_component.keyValues.KEY_PROPERTY;
                                local_wire.keyValues.KEY_BUILDING = local_component.keyValues.KEY_BUILDING;
                                local_wire.keyValues.KEY_ASP = local_component.keyValues.KEY_ASP;
                                local_wire.keyValues.KEY_CPU = local_component.keyValues.KEY_CPU;
                                local_wire.keyValues.KEY_INSTALLATION = local_component.keyValues.KEY_INSTALLATION;
                                local_wire.keyValues.KEY_ASSEMBLY = local_component.keyValues.KEY_ASSEMBLY;
                                local_wire.keyValues.KEY_SYSTEM_NAME = local_component.keyValues.KEY_SYSTEM_NAME;
                                local_wire.keyValues.KEY_SYSTEM_DESCRIPTION = local_component.keyValues.KEY_SYSTEM_DESCRIPTION;
                                local_wire.keyValues.KEY_SYSTEM = local_component.keyValues.KEY_SYSTEM;
                                local_wire.keyValues.KEY_SYSTEM_TYP = ProjectPageASP.KEY_SYSTEM_TYP;
                                local_wire.keyValues.KEY_TYP = local_component.keyValues.KEY_TYP;
                                local_wire.keyValues.KEY_PAGE_NAME = local_component.keyValues.KEY_PAGE_NAME;
                                local_wire.keyValues.KEY_PAGE_DESCRIPTION = local_component.keyValues.KEY_PAGE_DESCRIPTION;

                                local_wire.keyValues.KEY_COMPONENT_SIGN = local_component.keyValues.KEY_COMPONENT_SIGN;
                                local_wire.keyValues.KEY_COMPONENT_COUNT = local_component.keyValues.KEY_COMPONENT_COUNT;
                                local_wire.keyValues.KEY_COMPONENT_FUNCTION = local_component.keyValues.KEY_COMPONENT_FUNCTION;
                                local_wire.keyValues.KEY_COMPONENT_ENGRAVED = local_component.keyValues.KEY_COMPONENT_ENGRAVED;
                                local_wire.keyValues.KEY_COMPONENT_INSTALLATION = local_component.keyValues.KEY_COMPONENT_INSTALLATION;
                                local_wire.keyValues.KEY_COMPONENT_FUNCTIONPLACE = local_component.keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                local_wire.keyValues.KEY_COMPONENT_SYMBOL = local_component.keyValues.KEY_COMPONENT_SYMBOL;
                                local_wire.keyValues.KEY_COMPONENT_TECHNICAL = local_component.keyValues.KEY_COMPONENT_TECHNICAL;
                                local_wire.keyValues.KEY_COMPONENT_LEVEL = local_component.keyValues.KEY_COMPONENT_LEVEL;
                                local_wire.keyValues.KEY_COMPONENT_ROOM = local_component.keyValues.KEY_COMPONENT_ROOM;
                                local_wire.keyValues.KEY_COMPONENT_SEGMENT = local_component.keyValues.KEY_COMPONENT_SEGMENT;
                                local_wire.keyValues.KEY_COMPONENT_MARK = local_component.keyValues.KEY_COMPONENT_MARK;

                                local_wire.keyValues.KEY_DATAPOINT_SIGN = "";
                                local_wire.keyValues.KEY_DATAPOINT_COUNTER = "";
                                local_wire.keyValues.KEY_DATAPOINT_TYPE = "";
                                local_wire.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                                local_wire.keyValues.KEY_DATAPOINT_LVB = "";
                                local_wire.keyValues.KEY_DATAPOINT_SIGNAL = "";
                                local_wire.keyValues.KEY_DATAPOINT_FUNCTION = "";
                                local_wire.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                                local_wire.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                                // These three values are what sets one wire's key inputs apart
                                // from another wire of the same component.
                                local_wire.keyValues.KEY_WIRE_SIGN = wire.Key;
                                local_wire.keyValues.KEY_WIRE_COUNTER = wire.Counter;
                                local_wire.keyValues.KEY_WIRE_FUNCTION = wire.Function;
                                local_wire.keyValues.KEY_LOCAL_SYSTEM_NAME = local_component.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                local_wire.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = local_component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                                local_wire.keyValues.KEY_LOCAL_SYSTEM = local_component.keyValues.KEY_LOCAL_SYSTEM;
                                // key_wire is the only key generated per wire; the system, ASP and
                                // component keys are copied from the component.
                                local_wire.key_wire = if_key.Create_Wire_Key(local_wire.keyValues);
                                local_wire.system_description = local_component.system_description;
                                local_wire.key_system = local_component.key_system;
                                local_wire.system_name = local_component.system_name;
                                local_wire.key_asp = local_component.key_asp;
                                local_wire.key_component = local_component.key_component;
                                local_wire.key_component_label = local_component.key_component_label;
                                // Wires are added in the order of the page's wire list.
                                local_component.wires.Add(local_wire);
                            }

                            // Generate interfaces
                            foreach (var component_interface in G_M_EI_T.Where(I => I.ComponentID == local_component.ComponentID).ToList())
                            {
                                // Component interfaces are matched by the component's ComponentID,
                                // while module interfaces above used the module's MakroID against
                                // the same ComponentID field.
                                ExcelInterface local_component_interface = new ExcelInterface();
                                local_component_interface.InterfaceID = component_interface.InterfaceID;
                                local_component_interface.ComponentID = component_interface.ComponentID;
                                local_component_interface.PageID = component_interface.PageID;
                                local_component_interface.Key = component_interface.Key;
                                local_component_interface.Counter = component_interface.Counter;
                                local_component_interface.Alias = component_interface.Alias;
                                local_component_interface.Type = component_interface.Type;
                                local_component_interface.Protocol = component_interface.Protocol;
                                local_component_interface.Address = component_interface.Address;
                                local_component_interface.HardwareAddress = component_interface.HardwareAddress;
                                local_component_interface.Gateway = component_interface.Gateway;
                                local_component_interface.Domainnamesystem_1 = component_interface.Domainnamesystem_1;
                                local_component_interface.Domainnamesystem_2 = component_interface.Domainnamesystem_2;
                                local_component_interface.Subnetmask = component_interface.Subnetmask;
                                local_component_interface.Ports = component_interface.Ports;
                                local_component_interface.Options = component_interface.Options;
                                local_component_interface.Tag = component_interface.Tag;
                                local_component_interface.Login = component_interface.Login;
                                local_component_interface.Group = component_interface.Group;
                                local_component_interface.Comment = component_interface.Comment;
                                local_component_interface.Note = component_interface.Note;
                                local_component_interface.Mark = component_interface.Mark;
                                // KeyCounter joins Key and Counter with +, and key_interface stays
                                // empty since no interface key builder is called.
                                local_component_interface.KeyCounter = component_interface.Key + component_interface.Counter;
                                local_component_interface.key_interface = "";

                                // Context and component fields come from the component; datapoint
                                // and wire fields are blank, and the local system fields are
                                // copied.
                                local_component_interface.keyValues = new KeyValues();
                                local_component_interface.keyValues.KEY_ASP_NAME = local_component.keyValues.KEY_ASP_NAME;
                                local_component_interface.keyValues.KEY_ASP_DESCRIPTION = local_component.keyValues.KEY_ASP_DESCRIPTION;
                                local_component_interface.keyValues.KEY_PROPERTY = local_component.keyValues.KEY_PROPERTY;
                                local_component_interface.keyValues.KEY_BUILDING = local_component.keyValues.KEY_BUILDING;
                                local_component_interface.keyValues.KEY_ASP = local_component.keyValues.KEY_ASP;
                                local_component_interface.keyValues.KEY_CPU = local_component.keyValues.KEY_CPU;
                                local_component_interface.keyValues.KEY_INSTALLATION = local_component.keyValues.KEY_INSTALLATION;
                                local_component_interface.keyValues.KEY_ASSEMBLY = local_component.keyValues.KEY_ASSEMBLY;
                                local_component_interface.keyValues.KEY_SYSTEM_NAME = local_component.keyValues.KEY_SYSTEM_NAME;
                                local_component_interface.keyValues.KEY_SYSTEM_DESCRIPTION = local_component.keyValues.KEY_SYSTEM_DESCRIPTION;
                                local_component_interface.keyValues.KEY_SYSTEM = local_component.keyValues.KEY_SYSTEM;
                                local_component_interface.keyValues.KEY_SYSTEM_TYP = ProjectPageASP.KEY_SYSTEM_TYP;
                                local_component_interface.keyValues.KEY_TYP = local_component.keyValues.KEY_TYP;
                                local_component_interface.keyValues.KEY_PAGE_NAME = local_component.keyValues.KEY_PAGE_NAME;
                                local_component_interface.keyValues.KEY_PAGE_DESCRIPTION = local_component.keyValues.KEY_PAGE_DESCRIPTION;

                                local_component_interface.keyValues.KEY_COMPONENT_SIGN = local_component.keyValues.KEY_COMPONENT_SIGN;
                                local_component_interface.keyValues.KEY_COMPONENT_COUNT = local_component.keyValues.KEY_COMPONENT_COUNT;
                                local_component_interface.keyValues.KEY_COMPONENT_FUNCTION = local_component.keyValues.KEY_COMPONENT_FUNCTION;
                                local_component_interface.keyValues.KEY_COMPONENT_ENGRAVED = local_component.keyValues.KEY_COMPONENT_ENGRAVED;
                                local_component_interface.keyValues.KEY_COMPONENT_INSTALLATION = local_component.keyValues.KEY_COMPONENT_INSTALLATION;
                                local_component_interface.keyValues.KEY_COMPONENT_FUNCTIONPLACE = local_component.keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                local_component_interface.keyValues.KEY_COMPONENT_SYMBOL = local_component.keyValues.KEY_COMPONENT_SYMBOL;
                                local_component_interface.keyValues.KEY_COMPONENT_TECHNICAL = local_component.keyValues.KEY_COMPONENT_TECHNICAL;
                                local_component_interface.keyValues.KEY_COMPONENT_LEVEL = local_component.keyValues.KEY_COMPONENT_LEVEL;
                                local_component_interface.keyValues.KEY_COMPONENT_ROOM = local_component.keyValues.KEY_COMPONENT_ROOM;
                                local_component_interface.keyValues.KEY_COMPONENT_SEGMENT = local_component.keyValues.KEY_COMPONENT_SEGMENT;
                                local_component_interface.keyValues.KEY_COMPONENT_MARK = local_component.keyValues.KEY_COMPONENT_MARK;

                                local_component_interface.keyValues.KEY_DATAPOINT_SIGN = "";
                                local_component_interface.keyValues.KEY_DATAPOINT_COUNTER = "";
                                local_component_interface.keyValues.KEY_DATAPOINT_TYPE = "";
                                local_component_interface.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                                local_component_interface.keyValues.KEY_DATAPOINT_LVB = "";
                                local_component_interface.keyValues.KEY_DATAPOINT_SIGNAL = "";
                                local_component_interface.keyValues.KEY_DATAPOINT_FUNCTION = "";
                                local_component_interface.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                                local_component_interface.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                                local_component_interface.keyValues.KEY_WIRE_SIGN = "";
                                local_component_interface.keyValues.KEY_WIRE_COUNTER = "";
                                local_component_interface.keyValues.KEY_WIRE_FUNCTION = "";
                                local_component_interface.keyValues.KEY_LOCAL_SYSTEM_NAME = local_component.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                local_component_interface.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = local_component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                                local_component_interface.keyValues.KEY_LOCAL_SYSTEM = local_component.keyValues.KEY_LOCAL_SYSTEM;
                                // Unlike module interfaces, component interfaces receive the
                                // component's system name and description along with its generated
                                // keys.
                                local_component_interface.system_description = local_component.system_description;
                                local_component_interface.key_system = local_component.key_system;
                                local_component_interface.system_name = local_component.system_name;
                                local_component_interface.key_asp = local_component.key_asp;
                                local_component_interface.key_component = local_component.key_component;
                                local_component_interface.key_component_label = local_component.key_component_label;

                                // Interfaces are added in the order of the page's interface list.
                                local_component.interfaces.Add(local_component_interface);
                            }

                            // Generate articles
                            List<ExcelArticle> G_M_EA_T_temp = new List<ExcelArticle>();
                            // Component articles are matched by ComponentID; the module loop
                            // matched the same article rows by MakroID, so one row can appear in
                            // both places.
                            foreach (var component_article in G_M_EA_T.Where(A => A.ComponentID == local_component.ComponentID).ToList())
                            {
                                ExcelArticle local_component_article = new ExcelArticle();
                                local_component_article.ArticleID = component_article.ArticleID;
                                local_component_article.MakroID = component_article.MakroID;
                                local_component_article.ComponentID = component_article.ComponentID;
                                local_component_article.PageID = component_article.PageID;
                                local_component_article.LinkID = component_article.LinkID;
                                local_component_article.Name = component_article.Name;
                                local_component_article.Description = component_article.Description;
                                local_component_article.Manufacturer_Long = component_article.Manufacturer_Long;
                                local_component_article.Manufacturer_Short = component_article.Manufacturer_Short;
                                local_component_article.Supplier = component_article.Supplier;
                                local_component_article.Group = component_article.Group;
                                local_component_article.OnSite = component_article.OnSite;
                                local_component_article.EAN = component_article.EAN;
                                local_component_article.OrderNumber = component_article.OrderNumber;
                                local_component_article.Quantity = component_article.Quantity;
                                local_component_article.Unit = component_article.Unit;
                                local_component_article.Tender_Group = component_article.Tender_Group;
                                local_component_article.Tender_Type = component_article.Tender_Type;
                                local_component_article.Tender_Short = component_article.Tender_Short;
                                local_component_article.Tender_Long = component_article.Tender_Long;
                                local_component_article.Editor = component_article.Editor;
                                local_component_article.EditorDate = component_article.EditorDate;
                                local_component_article.Creator = component_article.Creator;
                                local_component_article.CreatorDate = component_article.CreatorDate;
                                local_component_article.Mark = component_article.Mark;
                                local_component_article.File_Function_1 = component_article.File_Function_1;
                                local_component_article.File_Path_1 = component_article.File_Path_1;
                                local_component_article.File_Function_2 = component_article.File_Function_2;
                                local_component_article.File_Path_2 = component_article.File_Path_2;
                                local_component_article.File_Function_3 = component_article.File_Function_3;
                                local_component_article.File_Path_3 = component_article.File_Path_3;
                                local_component_article.File_Function_4 = component_article.File_Function_4;
                                local_component_article.File_Path_4 = component_article.File_Path_4;
                                local_component_article.FX1 = component_article.FX1;
                                local_component_article.FX2 = component_article.FX2;
                                local_component_article.FX3 = component_article.FX3;
                                local_component_article.FX4 = component_article.FX4;
                                local_component_article.FX5 = component_article.FX5;
                                local_component_article.FX6 = component_article.FX6;
                                local_component_article.FX7 = component_article.FX7;
                                local_component_article.FX8 = component_article.FX8;
                                local_component_article.FX9 = component_article.FX9;
                                local_component_article.FX10 = component_article.FX10;
                                local_component_article.FX11 = component_article.FX11;
                                local_component_article.FX12 = component_article.FX12;
                                local_component_article.FX13 = component_article.FX13;
                                local_component_article.FX14 = component_article.FX14;
                                local_component_article.FX15 = component_article.FX15;
                                local_component_article.Comment = component_article.Comment;
                                local_component_article.Note = component_article.Note;

                                // Context and component fields come from the component's
                                // KeyValues, including the level and room after the SchemaRoom
                                // override.
                                local_component_article.keyValues = new KeyValues();
                                local_component_article.keyValues.KEY_ASP_NAME = local_component.keyValues.KEY_ASP_NAME;
                                local_component_article.keyValues.KEY_ASP_DESCRIPTION = local_component.keyValues.KEY_ASP_DESCRIPTION;
                                local_component_article.keyValues.KEY_PROPERTY = local_component.keyValues.KEY_PROPERTY;
                                local_component_article.keyValues.KEY_BUILDING = local_component.keyValues.KEY_BUILDING;
                                local_component_article.keyValues.KEY_ASP = local_component.keyValues.KEY_ASP;
                                local_component_article.keyValues.KEY_CPU = local_component.keyValues.KEY_CPU;
                                local_component_article.keyValues.KEY_INSTALLATION = local_component.keyValues.KEY_INSTALLATION;
                                local_component_article.keyValues.KEY_ASSEMBLY = local_component.keyValues.KEY_ASSEMBLY;
                                local_component_article.keyValues.KEY_SYSTEM_NAME = local_component.keyValues.KEY_SYSTEM_NAME;
                                local_component_article.keyValues.KEY_SYSTEM_DESCRIPTION = local_component.keyValues.KEY_SYSTEM_DESCRIPTION;
                                local_component_article.keyValues.KEY_SYSTEM = local_component.keyValues.KEY_SYSTEM;
                                local_component_article.keyValues.KEY_TYP = local_component.keyValues.KEY_TYP;
                                local_component_article.keyValues.KEY_PAGE_NAME = local_component.keyValues.KEY_PAGE_NAME;
                                local_component_article.keyValues.KEY_PAGE_DESCRIPTION = local_component.keyValues.KEY_PAGE_DESCRIPTION;

                                local_component_article.keyValues.KEY_COMPONENT_SIGN = local_component.keyValues.KEY_COMPONENT_SIGN;
                                local_component_article.keyValues.KEY_COMPONENT_COUNT = local_component.keyValues.KEY_COMPONENT_COUNT;
                                local_component_article.keyValues.KEY_COMPONENT_FUNCTION = local_component.keyValues.KEY_COMPONENT_FUNCTION;
                                local_component_article.keyValues.KEY_COMPONENT_ENGRAVED = local_component.keyValues.KEY_COMPONENT_ENGRAVED;
                                local_component_article.keyValues.KEY_COMPONENT_INSTALLATION = local_component.keyValues.KEY_COMPONENT_INSTALLATION;
                                local_component_article.keyValues.KEY_COMPONENT_FUNCTIONPLACE = local_component.keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                local_component_article.keyValues.KEY_COMPONENT_SYMBOL = local_component.keyValues.KEY_COMPONENT_SYMBOL;
                                local_component_article.keyValues.KEY_COMPONENT_TECHNICAL = local_component.keyValues.KEY_COMPONENT_TECHNICAL;
                                local_component_article.keyValues.KEY_COMPONENT_LEVEL = local_component.keyValues.KEY_COMPONENT_LEVEL;
                                local_component_article.keyValues.KEY_COMPONENT_ROOM = local_component.keyValues.KEY_COMPONENT_ROOM;
                                local_component_article.keyValues.KEY_COMPONENT_SEGMENT = local_component.keyValues.KEY_COMPONENT_SEGMENT;
                                local_component_article.keyValues.KEY_COMPONENT_MARK = local_component.keyValues.KEY_COMPONENT_MARK;

                                // Datapoint and wire fields are blank; the local system fields
                                // come from the component.
                                local_component_article.keyValues.KEY_DATAPOINT_SIGN = "";
                                local_component_article.keyValues.KEY_DATAPOINT_COUNTER = "";
                                local_component_article.keyValues.KEY_DATAPOINT_TYPE = "";
                                local_component_article.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                                local_component_article.keyValues.KEY_DATAPOINT_LVB = "";
                                local_component_article.keyValues.KEY_DATAPOINT_SIGNAL = "";
                                local_component_article.keyValues.KEY_DATAPOINT_FUNCTION = "";
                                local_component_article.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                                local_component_article.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                                local_component_article.keyValues.KEY_WIRE_SIGN = "";
                                local_component_article.keyValues.KEY_WIRE_COUNTER = "";
                                local_component_article.keyValues.KEY_WIRE_FUNCTION = "";
                                local_component_article.keyValues.KEY_LOCAL_SYSTEM_NAME = local_component.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                local_component_article.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = local_component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                                local_component_article.keyValues.KEY_LOCAL_SYSTEM = local_component.keyValues.KEY_LOCAL_SYSTEM;
                                // Component articles carry the component's system name and
                                // description and all four component-level keys, unlike module
                                // articles, whose component key fields are empty.
                                local_component_article.system_name = local_component.system_name;
                                local_component_article.system_description = local_component.system_description;
                                local_component_article.key_system = local_component.key_system;
                                local_component_article.key_asp = local_component.key_asp;
                                local_component_article.key_component = local_component.key_component;
                                local_component_article.key_component_label = local_component.key_component_label;
                                // Source "Article" marks rows from GetExcelArticlesPage, which go
                                // to harticles.
                                local_component_article.Source = "Article";

                                local_component.harticles.Add(local_component_article);
                            }

                            List<ExcelArticle> G_M_EA_Additional_T_temp = new List<ExcelArticle>();
                            // Additional articles use the same ComponentID match and field copy as
                            // regular component articles.
                            foreach (var component_article in G_M_EA_Additional_T.Where(A => A.ComponentID == local_component.ComponentID).ToList())
                            {
                                ExcelArticle local_component_article = new ExcelArticle();
                                local_component_article.ArticleID = component_article.ArticleID;
                                local_component_article.MakroID = component_article.MakroID;
                                local_component_article.ComponentID = component_article.ComponentID;
                                local_component_article.PageID = component_article.PageID;
                                local_component_article.LinkID = component_article.LinkID;
                                local_component_article.Name = component_article.Name;
                                local_component_article.Description = component_article.Description;
                                local_component_article.Manufacturer_Long = component_article.Manufacturer_Long;
                                local_component_article.Manufacturer_Short = component_article.Manufacturer_Short;
                                local_component_article.Supplier = component_article.Supplier;
                                local_component_article.Group = component_article.Group;
                                local_component_article.OnSite = component_article.OnSite;
                                local_component_article.EAN = component_article.EAN;
                                local_component_article.OrderNumber = component_article.OrderNumber;
                                local_component_article.Quantity = component_article.Quantity;
                                local_component_article.Unit = component_article.Unit;
                                local_component_article.Tender_Group = component_article.Tender_Group;
                                local_component_article.Tender_Type = component_article.Tender_Type;
                                local_component_article.Tender_Short = component_article.Tender_Short;
                                local_component_article.Tender_Long = component_article.Tender_Long;
                                local_component_article.Editor = component_article.Editor;
                                local_component_article.EditorDate = component_article.EditorDate;
                                local_component_article.Creator = component_article.Creator;
                                local_component_article.CreatorDate = component_article.CreatorDate;
                                local_component_article.Mark = component_article.Mark;
                                local_component_article.File_Function_1 = component_article.File_Function_1;
                                local_component_article.File_Path_1 = component_article.File_Path_1;
                                local_component_article.File_Function_2 = component_article.File_Function_2;
                                local_component_article.File_Path_2 = component_article.File_Path_2;
                                local_component_article.File_Function_3 = component_article.File_Function_3;
                                local_component_article.File_Path_3 = component_article.File_Path_3;
                                local_component_article.File_Function_4 = component_article.File_Function_4;
                                local_component_article.File_Path_4 = component_article.File_Path_4;
                                local_component_article.FX1 = component_article.FX1;
                                local_component_article.FX2 = component_article.FX2;
                                local_component_article.FX3 = component_article.FX3;
                                local_component_article.FX4 = component_article.FX4;
                                local_component_article.FX5 = component_article.FX5;
                                local_component_article.FX6 = component_article.FX6;
                                local_component_article.FX7 = component_article.FX7;
                                local_component_article.FX8 = component_article.FX8;
                                local_component_article.FX9 = component_article.FX9;
                                local_component_article.FX10 = component_article.FX10;
                                local_component_article.FX11 = component_article.FX11;
                                local_component_article.FX12 = component_article.FX12;
                                local_component_article.FX13 = component_article.FX13;
                                local_component_article.FX14 = component_article.FX14;
                                local_component_article.FX15 = component_article.FX15;
                                local_component_article.Comment = component_article.Comment;
                                local_component_article.Note = component_article.Note;

                                // Key handling repeats the regular component article block
                                // exactly.
                                local_component_article.keyValues = new KeyValues();
                                local_component_article.keyValues.KEY_ASP_NAME = local_component.keyValues.KEY_ASP_NAME;
                                local_component_article.keyValues.KEY_ASP_DESCRIPTION = local_component.keyValues.KEY_ASP_DESCRIPTION;
                                local_component_article.keyValues.KEY_PROPERTY = local_component.keyValues.KEY_PROPERTY;
                                local_component_article.keyValues.KEY_BUILDING = local_component.keyValues.KEY_BUILDING;
                                local_component_article.keyValues.KEY_ASP = local_component.keyValues.KEY_ASP;
                                local_component_article.keyValues.KEY_CPU = local_component.keyValues.KEY_CPU;
                                local_component_article.keyValues.KEY_INSTALLATION = local_component.keyValues.KEY_INSTALLATION;
                                local_component_article.keyValues.KEY_ASSEMBLY = local_component.keyValues.KEY_ASSEMBLY;
                                local_component_article.keyValues.KEY_SYSTEM_NAME = local_component.keyValues.KEY_SYSTEM_NAME;
                                local_component_article.keyValues.KEY_SYSTEM_DESCRIPTION = local_component.keyValues.KEY_SYSTEM_DESCRIPTION;
                                local_component_article.keyValues.KEY_SYSTEM = local_component.keyValues.KEY_SYSTEM;
                                local_component_article.keyValues.KEY_TYP = local_component.keyValues.KEY_TYP;
                                local_component_article.keyValues.KEY_PAGE_NAME = local_component.keyValues.KEY_PAGE_NAME;
                                local_component_article.keyValues.KEY_PAGE_DESCRIPTION = local_component.keyValues.KEY_PAGE_DESCRIPTION;

                                local_component_article.keyValues.KEY_COMPONENT_SIGN = local_component.keyValues.KEY_COMPONENT_SIGN;
                                local_component_article.keyValues.KEY_COMPONENT_COUNT = local_component.keyValues.KEY_COMPONENT_COUNT;
                                local_component_article.keyValues.KEY_COMPONENT_FUNCTION = local_component.keyValues.KEY_COMPONENT_FUNCTION;
                                local_component_article.keyValues.KEY_COMPONENT_ENGRAVED = local_component.keyValues.KEY_COMPONENT_ENGRAVED;
                                local_component_article.keyValues.KEY_COMPONENT_INSTALLATION = local_component.keyValues.KEY_COMPONENT_INSTALLATION;
                                local_component_article.keyValues.KEY_COMPONENT_FUNCTIONPLACE = local_component.keyValues.KEY_COMPONENT_FUNCTIONPLACE;
                                local_component_article.keyValues.KEY_COMPONENT_SYMBOL = local_component.keyValues.KEY_COMPONENT_SYMBOL;
                                local_component_article.keyValues.KEY_COMPONENT_TECHNICAL = local_component.keyValues.KEY_COMPONENT_TECHNICAL;
                                local_component_article.keyValues.KEY_COMPONENT_LEVEL = local_component.keyValues.KEY_COMPONENT_LEVEL;
                                local_component_article.keyValues.KEY_COMPONENT_ROOM = local_component.keyValues.KEY_COMPONENT_ROOM;
                                local_component_article.keyValues.KEY_COMPONENT_SEGMENT = local_component.keyValues.KEY_COMPONENT_SEGMENT;
                                local_component_article.keyValues.KEY_COMPONENT_MARK = local_component.keyValues.KEY_COMPONENT_MARK;

                                local_component_article.keyValues.KEY_DATAPOINT_SIGN = "";
                                local_component_article.keyValues.KEY_DATAPOINT_COUNTER = "";
                                local_component_article.keyValues.KEY_DATAPOINT_TYPE = "";
                                local_component_article.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                                local_component_article.keyValues.KEY_DATAPOINT_LVB = "";
                                local_component_article.keyValues.KEY_DATAPOINT_SIGNAL = "";
                                local_component_article.keyValues.KEY_DATAPOINT_FUNCTION = "";
                                local_component_article.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                                local_component_article.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                                local_component_article.keyValues.KEY_WIRE_SIGN = "";
                                local_component_article.keyValues.KEY_WIRE_COUNTER = "";
                                local_component_article.keyValues.KEY_WIRE_FUNCTION = "";
                                local_component_article.keyValues.KEY_LOCAL_SYSTEM_NAME = local_component.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                local_component_article.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = local_component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                                local_component_article.keyValues.KEY_LOCAL_SYSTEM = local_component.keyValues.KEY_LOCAL_SYSTEM;
                                local_component_article.system_name = local_component.system_name;
                                local_component_article.system_description = local_component.system_description;
                                local_component_article.key_system = local_component.key_system;
                                local_component_article.key_asp = local_component.key_asp;
                                local_component_article.key_component = local_component.key_component;
                                local_component_article.key_component_label = local_component.key_component_label;
                                // "AdditionalArticle" marks rows from
                                // GetExcelAdditionalArticlesPage; they go to zarticles.
                                local_component_article.Source = "AdditionalArticle";

                                // zarticles receives only additional-article rows, harticles only
                                // regular ones.
                                local_component.zarticles.Add(local_component_article);
                            }


                            // The component is added only after its datapoint lists, wires,
                            // interfaces and articles are complete.
                            excel_asp.components.Add(local_component);
                        }
                    }

                }
                catch
                {
                    // Any exception from the page search, the database, the caches or the key
                    // builders ends up here; the cursor override is cleared first so the window
                    // does not stay on the wait cursor.
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    // throw without an argument passes the original exception on with its stack
                    // trace; the partly built excel_asp is never returned.
                    throw;
                }

            }

            // On the normal path, including a null node, the override is cleared here before
            // returning.
            System.Windows.Input.Mouse.OverrideCursor = null;
            // The modules, components and their child objects in the result are new objects built
            // in this call.
            return excel_asp;
        }


    }
}
