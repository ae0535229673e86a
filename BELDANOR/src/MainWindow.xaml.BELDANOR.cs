/*
 * Builds an in-memory export model for one tree node and for everything on its child pages. It
 * copies the node's keys and numbered slot values into a new ExcelASP, using the project node's
 * value wherever the node's own slot is empty. It then collects the node's pages and, page by
 * page, loads modules, components, datapoints, wires, interfaces, articles and additional articles
 * from G_Database.G. Each loaded record is copied into a fresh object whose keyValues carries the
 * page's keys plus the fields of its parent module or component, and the if_key helpers turn those
 * values into generated key strings. The method shares the ProjectAspIspPages field with
 * AspIspFindChildPages, resetting it before the page search, and shows a wait cursor until it
 * returns.
 */
using MahApps.Metro.Controls;
using MahApps.Metro.IconPacks;
using BELDANOR.Classes;
using BELDANOR.DragDrop;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Spire.Xls;
using Spire.Doc.Documents;
using Spire.Doc.Fields;
using Spire.Doc;
using Spire.Pdf;
using Spire.Pdf.Tables;
using System.Windows.Interop;
using System.Text.RegularExpressions;
using System.Data.SQLite;
using System.Diagnostics.Eventing.Reader;
using System.Printing;
using System.Windows.Xps.Packaging;
using Spire.Xls.Core.Spreadsheet;
using ApplicationException = System.ApplicationException;
using File = System.IO.File;
using MessageBox = System.Windows.MessageBox;
using BELDANOR.Propertygrid;
using System.Windows.Threading;
using Rectangle = System.Windows.Shapes.Rectangle;
using System.Windows.Documents;

namespace BELDANOR
{
    public partial class MainWindow : MetroWindow, IDropTarget, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns a fully populated ExcelASP for the given node, or a bare new ExcelASP when the
        /// node is null. The result has two trees. The moduls list holds modules, each with IOs,
        /// articles, additional articles and interfaces. The components list holds components, each
        /// with datapoints, wires, interfaces, articles and additional articles. Child objects are
        /// new copies, never the instances returned by the database calls, so later edits to the
        /// export model do not touch those lists. Any exception inside the build is shown to the
        /// user and the partly filled result is still returned.
        /// </summary>
        private ExcelASP GetDataExport(TreeNodeProject _nodeASP)
        {
            // The wait cursor is set before any work and cleared at the end of the method. Because
            // the catch block handles every Exception, the reset at the end is reached both on the
            // null-node path and after a reported failure.
            Mouse.OverrideCursor = Cursors.Wait;
            // The result is created up front so that a null node or a failure part way through
            // still returns a non-null object. On the null path none of the assignments below run,
            // so every field keeps whatever ExcelASP's own initialisation gives it.
            ExcelASP _exasps = new ExcelASP();
            if (_nodeASP != null)
            {
                // Everything that reads the node, the project node or the database sits inside
                // this try. An exception stops the build where it happens, so moduls and
                // components may hold only the pages and items processed before the failure.
                try
                {
                    // The node's numbered keys are mapped to named export keys exactly as listed
                    // here: Key1 to property, Key2 to building, Key4 to KEY_ASP, Key5 to CPU and
                    // Key3 to installation. Keep this mapping consistent with the keyValues block
                    // below, which copies these fields again.
                    _exasps.KEY_PROPERTY = _nodeASP.Key1;
                    _exasps.KEY_BUILDING = _nodeASP.Key2;
                    _exasps.KEY_ASP = _nodeASP.Key4;
                    _exasps.KEY_ASP_NAME = _nodeASP.Name;
                    _exasps.KEY_ASP_DESCRIPTION = _nodeASP.Description;
                    _exasps.KEY_CPU = _nodeASP.Key5;
                    _exasps.KEY_INSTALLATION = _nodeASP.Key3;

                    // The project node is fetched once and used only as the source of fallback
                    // values for the image and R slots below.
                    TreeNodeProject _nodeProject = GetProjectNode();
                    // Each of these slots takes the node's own value when its Length is above
                    // zero, and the project node's value otherwise. The conditional operator reads
                    // the project side only when the fallback is needed. A null project node
                    // therefore causes a failure only when some node slot is empty. A null slot on
                    // the node itself fails on the Length check. Both cases end in the catch block
                    // below.
                    _exasps.IMAGE1 = (_nodeASP.Image1.Length > 0 ? _nodeASP.Image1 : _nodeProject.Image1);
                    _exasps.IMAGE2 = (_nodeASP.Image2.Length > 0 ? _nodeASP.Image2 : _nodeProject.Image2);
                    // The R1 to R30 slots follow the same per-slot fallback. For example, if the
                    // node's R5 is an empty string and the project's R5 holds "X", the export gets
                    // "X". If the node's R5 holds "Y", the export keeps "Y" whatever the project
                    // holds. The slots are resolved independently, so an export can mix node and
                    // project values.
                    _exasps.R1 = (_nodeASP.R1.Length > 0 ? _nodeASP.R1 : _nodeProject.R1);
                    _exasps.R2 = (_nodeASP.R2.Length > 0 ? _nodeASP.R2 : _nodeProject.R2);
                    _exasps.R3 = (_nodeASP.R3.Length > 0 ? _nodeASP.R3 : _nodeProject.R3);
                    _exasps.R4 = (_nodeASP.R4.Length > 0 ? _nodeASP.R4 : _nodeProject.R4);
                    _exasps.R5 = (_nodeASP.R5.Length > 0 ? _nodeASP.R5 : _nodeProject.R5);
                    _exasps.R6 = (_nodeASP.R6.Length > 0 ? _nodeASP.R6 : _nodeProject.R6);
                    _exasps.R7 = (_nodeASP.R7.Length > 0 ? _nodeASP.R7 : _nodeProject.R7);
                    _exasps.R8 = (_nodeASP.R8.Length > 0 ? _nodeASP.R8 : _nodeProject.R8);
                    _exasps.R9 = (_nodeASP.R9.Length > 0 ? _nodeASP.R9 : _nodeProject.R9);
                    _exasps.R10 = (_nodeASP.R10.Length > 0 ? _nodeASP.R10 : _nodeProject.R10);
                    _exasps.R11 = (_nodeASP.R11.Length > 0 ? _nodeASP.R11 : _nodeProject.R11);
                    _exasps.R12 = (_nodeASP.R12.Length > 0 ? _nodeASP.R12 : _nodeProject.R12);
                    _exasps.R13 = (_nodeASP.R13.Length > 0 ? _nodeASP.R13 : _nodeProject.R13);
                    _exasps.R14 = (_nodeASP.R14.Length > 0 ? _nodeASP.R14 : _nodeProject.R14);
                    _exasps.R15 = (_nodeASP.R15.Length > 0 ? _nodeASP.R15 : _nodeProject.R15);
                    _exasps.R16 = (_nodeASP.R16.Length > 0 ? _nodeASP.R16 : _nodeProject.R16);
                    _exasps.R17 = (_nodeASP.R17.Length > 0 ? _nodeASP.R17 : _nodeProject.R17);
                    _exasps.R18 = (_nodeASP.R18.Length > 0 ? _nodeASP.R18 : _nodeProject.R18);
                    _exasps.R19 = (_nodeASP.R19.Length > 0 ? _nodeASP.R19 : _nodeProject.R19);
                    _exasps.R20 = (_nodeASP.R20.Length > 0 ? _nodeASP.R20 : _nodeProject.R20);
                    _exasps.R21 = (_nodeASP.R21.Length > 0 ? _nodeASP.R21 : _nodeProject.R21);
                    _exasps.R22 = (_nodeASP.R22.Length > 0 ? _nodeASP.R22 : _nodeProject.R22);
                    _exasps.R23 = (_nodeASP.R23.Length > 0 ? _nodeASP.R23 : _nodeProject.R23);
                    _exasps.R24 = (_nodeASP.R24.Length > 0 ? _nodeASP.R24 : _nodeProject.R24);
                    _exasps.R25 = (_nodeASP.R25.Length > 0 ? _nodeASP.R25 : _nodeProject.R25);
                    _exasps.R26 = (_nodeASP.R26.Length > 0 ? _nodeASP.R26 : _nodeProject.R26);
                    _exasps.R27 = (_nodeASP.R27.Length > 0 ? _nodeASP.R27 : _nodeProject.R27);
                    _exasps.R28 = (_nodeASP.R28.Length > 0 ? _nodeASP.R28 : _nodeProject.R28);
                    _exasps.R29 = (_nodeASP.R29.Length > 0 ? _nodeASP.R29 : _nodeProject.R29);
                    _exasps.R30 = (_nodeASP.R30.Length > 0 ? _nodeASP.R30 : _nodeProject.R30);
                    // RC1 to RC30 are copied straight from the node with no project fallback,
                    // unlike R1 to R30 above. An empty RC slot stays empty in the export.
                    _exasps.RC1 = _nodeASP.RC1;
                    _exasps.RC2 = _nodeASP.RC2;
                    _exasps.RC3 = _nodeASP.RC3;
                    _exasps.RC4 = _nodeASP.RC4;
                    _exasps.RC5 = _nodeASP.RC5;
                    _exasps.RC6 = _nodeASP.RC6;
                    _exasps.RC7 = _nodeASP.RC7;
                    _exasps.RC8 = _nodeASP.RC8;
                    _exasps.RC9 = _nodeASP.RC9;
                    _exasps.RC10 = _nodeASP.RC10;
                    _exasps.RC11 = _nodeASP.RC11;
                    _exasps.RC12 = _nodeASP.RC12;
                    _exasps.RC13 = _nodeASP.RC13;
                    _exasps.RC14 = _nodeASP.RC14;
                    _exasps.RC15 = _nodeASP.RC15;
                    _exasps.RC16 = _nodeASP.RC16;
                    _exasps.RC17 = _nodeASP.RC17;
                    _exasps.RC18 = _nodeASP.RC18;
                    _exasps.RC19 = _nodeASP.RC19;
                    _exasps.RC20 = _nodeASP.RC20;
                    _exasps.RC21 = _nodeASP.RC21;
                    _exasps.RC22 = _nodeASP.RC22;
                    _exasps.RC23 = _nodeASP.RC23;
                    _exasps.RC24 = _nodeASP.RC24;
                    _exasps.RC25 = _nodeASP.RC25;
                    _exasps.RC26 = _nodeASP.RC26;
                    _exasps.RC27 = _nodeASP.RC27;
                    _exasps.RC28 = _nodeASP.RC28;
                    _exasps.RC29 = _nodeASP.RC29;
                    _exasps.RC30 = _nodeASP.RC30;
                    // StartpointWire is also taken only from the node.
                    _exasps.StartpointWire = _nodeASP.StartpointWire;

                    // A separate KeyValues object is filled from the fields just set on the
                    // export, and it is the only input to the generated key below. The fields
                    // copied here must be set before the call to Create_ASPISP_Key, or that key is
                    // built from empty values.
                    _exasps.keyValues = new KeyValues();
                    _exasps.keyValues.KEY_ASP_NAME = _exasps.KEY_ASP_NAME;
                    _exasps.keyValues.KEY_ASP_DESCRIPTION = _exasps.KEY_ASP_DESCRIPTION;
                    _exasps.keyValues.KEY_PROPERTY = _exasps.KEY_PROPERTY;
                    _exasps.keyValues.KEY_BUILDING = _exasps.KEY_BUILDING;
                    _exasps.keyValues.KEY_ASP = _exasps.KEY_ASP;
                    _exasps.keyValues.KEY_CPU = _exasps.KEY_CPU;
                    _exasps.keyValues.KEY_INSTALLATION = _exasps.KEY_INSTALLATION;
                    // The generated key string is stored next to the raw key fields. How the parts
                    // are combined is decided inside if_key, not here.
                    _exasps.key_asp_generated = if_key.Create_ASPISP_Key(_exasps.keyValues);

                    // Two lists are involved. AspIspPages is local to this call, while
                    // ProjectAspIspPages is a class field. The field is replaced with a new empty
                    // list first, so pages from an earlier call are not mixed in. The local list
                    // then takes a copy of the field's entries after the search.
                    List<ProjectPage> AspIspPages = new List<ProjectPage>();
                    ProjectAspIspPages = new List<ProjectPage>();
                    if (_nodeASP != null)
                    {
                        // The same node is passed as both arguments, which starts the search at
                        // the node itself. The code below reads the pages only from
                        // ProjectAspIspPages, so this call is expected to deposit them there. If
                        // the call adds nothing, the loop below does nothing and the result holds
                        // only the node-level fields.
                        AspIspFindChildPages(_nodeASP, _nodeASP);
                        AspIspPages.AddRange(ProjectAspIspPages);
                    }
                    // Pages are handled in the order the search produced them. Within each page,
                    // that page's modules are appended before its components, so both result lists
                    // follow page order.
                    foreach (ProjectPage p in AspIspPages)
                    {
                        List<ExcelComponent> _cc = new List<ExcelComponent>();
                        List<ExcelDatapoint> _dd = new List<ExcelDatapoint>();
                        List<ExcelWire> _ww = new List<ExcelWire>();
                        List<ExcelArticle> _aa = new List<ExcelArticle>();
                        List<ExcelArticle> _za = new List<ExcelArticle>();
                        List<ExcelModul> _mm = new List<ExcelModul>();
                        List<ExcelModulIOs> _io = new List<ExcelModulIOs>();
                        List<ExcelInterface> _ii = new List<ExcelInterface>();
                        // Eight separate database reads are made for each page, all keyed by
                        // PAGE_ID. The per-item loops below then filter these lists again with
                        // Where, so each module or component scans the whole page list of each
                        // kind. The work grows with items per page times list length.
                        _cc = G_Database.G.GetExcelComponentsPage(p.PAGE_ID);
                        _dd = G_Database.G.GetExcelDatapointsPage(p.PAGE_ID);
                        _ww = G_Database.G.GetExcelWiresPage(p.PAGE_ID);
                        _aa = G_Database.G.GetExcelArticlesPage(p.PAGE_ID);
                        _za = G_Database.G.GetExcelAdditionalArticlesPage(p.PAGE_ID);
                        // The raw module list is kept apart from _mm because each entry is rebuilt
                        // as a new ExcelModul below rather than used directly.
                        List<ExcelModul> _mm_all = G_Database.G.GetExcelModulsPage(p.PAGE_ID);
                        _io = G_Database.G.GetExcelModulIOsPage(p.PAGE_ID);
                        _ii = G_Database.G.GetExcelInterfacesPage(p.PAGE_ID);

                        // Each module row becomes a new ExcelModul that collects its own IOs,
                        // articles, additional articles and interfaces. It is then added to the
                        // export's moduls list.
                        foreach (ExcelModul _m in _mm_all)
                        {
                            ExcelModul _modul = new ExcelModul();
                            _modul.PageID = _m.PageID;
                            _modul.ModulID = _m.ModulID;
                            _modul.MakroID = _m.MakroID;
                            _modul.Key = _m.Key;
                            _modul.Counter = _m.Counter;
                            // KeyCounter joins Key and Counter with the + operator. With string
                            // parts, Key "A" and Counter "3" give "A3". The same value is copied
                            // into each IO's Modul_Desc_KeyCounter below, so it must be set before
                            // the IO loop.
                            _modul.KeyCounter = _m.Key + _m.Counter;
                            _modul.CPU = _m.CPU;
                            _modul.Type = _m.Type;
                            _modul.Power = _m.Power;
                            // Module key values come from the page, not from the node-level keys
                            // set earlier. This includes assembly, system and type fields, which
                            // the node-level KeyValues does not set. Page name and description are
                            // stored under the page key fields.
                            _modul.keyValues = new KeyValues();
                            _modul.keyValues.KEY_ASP_NAME = p.KEY_ASP_NAME;
                            _modul.keyValues.KEY_ASP_DESCRIPTION = p.KEY_ASP_DESCRIPTION;
                            _modul.keyValues.KEY_PROPERTY = p.KEY_PROPERTY;
                            _modul.keyValues.KEY_BUILDING = p.KEY_BUILDING;
                            _modul.keyValues.KEY_ASP = p.KEY_ASP;
                            _modul.keyValues.KEY_CPU = p.KEY_CPU;
                            _modul.keyValues.KEY_INSTALLATION = p.KEY_INSTALLATION;
                            _modul.keyValues.KEY_ASSEMBLY = p.KEY_ASSEMBLY;
                            _modul.keyValues.KEY_SYSTEM_NAME = p.KEY_SYSTEM_NAME;
                            _modul.keyValues.KEY_SYSTEM_DESCRIPTION = p.KEY_SYSTEM_DESCRIPTION;
                            _modul.keyValues.KEY_SYSTEM = p.KEY_SYSTEM;
                            _modul.keyValues.KEY_TYP = p.KEY_TYP;
                            _modul.keyValues.KEY_PAGE_NAME = p.PAGE_NAME;
                            _modul.keyValues.KEY_PAGE_DESCRIPTION = p.PAGE_DESCRIPTION;
                            // The system key is built from the page-derived values just filled in.
                            // The system description is kept separately as the label. The module's
                            // articles and interfaces below copy key_system from here.
                            _modul.key_system = if_key.Create_System_Key(_modul.keyValues);
                            _modul.key_system_label = p.KEY_SYSTEM_DESCRIPTION;
                            List<ExcelModulIOs> _ioslist = new List<ExcelModulIOs>();
                            // IOs are matched to the module by ModulID alone. Unlike the article
                            // and interface filters, this filter does not check PageID. Every
                            // matching IO row from this page's IO list is copied.
                            foreach (ExcelModulIOs io in _io.Where(o => o.ModulID == _modul.ModulID).ToList())
                            {
                                ExcelModulIOs _io_add = new ExcelModulIOs();
                                _io_add.ModulID = io.ModulID;
                                _io_add.PageID = io.PageID;
                                _io_add.IoID = io.IoID;
                                _io_add.Name = io.Name;
                                _io_add.Description = io.Description;
                                _io_add.Filter = io.Filter;
                                _io_add.AI = io.AI;
                                _io_add.AO = io.AO;
                                _io_add.BI = io.BI;
                                _io_add.BO = io.BO;
                                _io_add.Link_PageID = io.Link_PageID;
                                _io_add.Link_ComponentID = io.Link_ComponentID;
                                _io_add.Link_DatapointID = io.Link_DatapointID;
                                // The Modul_Desc fields copy the IO's own name and the parent
                                // module's KeyCounter, Type and CPU onto each IO. Each IO can then
                                // be read without going back to its module.
                                _io_add.Modul_Desc_IO = _io_add.Name;
                                _io_add.Modul_Desc_KeyCounter = _modul.KeyCounter;
                                _io_add.Modul_Desc_Type = _modul.Type;
                                _io_add.Modul_Desc_CPU = _modul.CPU;
                                _modul.IOs.Add(_io_add);
                            }
                            // Module articles are matched by PageID and MakroID. Component
                            // articles further down are matched by ComponentID instead. Which rows
                            // land under a module therefore depends on the macro id they share
                            // with it.
                            List<ExcelArticle> _a_add = new List<ExcelArticle>();
                            foreach (ExcelArticle a in _aa.Where(o => o.PageID == p.PAGE_ID && o.MakroID == _modul.MakroID).ToList())
                            {
                                ExcelArticle _a = new ExcelArticle();
                                _a.ArticleID = a.ArticleID;
                                _a.MakroID = a.MakroID;
                                _a.ComponentID = a.ComponentID;
                                _a.PageID = a.PageID;
                                _a.LinkID = a.LinkID;
                                _a.Name = a.Name;
                                _a.Description = a.Description;
                                _a.Manufacturer_Long = a.Manufacturer_Long;
                                _a.Manufacturer_Short = a.Manufacturer_Short;
                                _a.Supplier = a.Supplier;
                                _a.Group = a.Group;
                                _a.OnSite = a.OnSite;
                                _a.EAN = a.EAN;
                                _a.OrderNumber = a.OrderNumber;
                                _a.Quantity = a.Quantity;
                                _a.Unit = a.Unit;
                                _a.Tender_Group = a.Tender_Group;
                                _a.Tender_Type = a.Tender_Type;
                                _a.Tender_Short = a.Tender_Short;
                                _a.Tender_Long = a.Tender_Long;
                                _a.Editor = a.Editor;
                                _a.EditorDate = a.EditorDate;
                                _a.Creator = a.Creator;
                                _a.CreatorDate = a.CreatorDate;
                                _a.Mark = a.Mark;
                                _a.File_Function_1 = a.File_Function_1;
                                _a.File_Path_1 = a.File_Path_1;
                                _a.File_Function_2 = a.File_Function_2;
                                _a.File_Path_2 = a.File_Path_2;
                                _a.File_Function_3 = a.File_Function_3;
                                _a.File_Path_3 = a.File_Path_3;
                                _a.File_Function_4 = a.File_Function_4;
                                _a.File_Path_4 = a.File_Path_4;
                                _a.FX1 = a.FX1;
                                _a.FX2 = a.FX2;
                                _a.FX3 = a.FX3;
                                _a.FX4 = a.FX4;
                                _a.FX5 = a.FX5;
                                _a.FX6 = a.FX6;
                                _a.FX7 = a.FX7;
                                _a.FX8 = a.FX8;
                                _a.FX9 = a.FX9;
                                _a.FX10 = a.FX10;
                                _a.FX11 = a.FX11;
                                _a.FX12 = a.FX12;
                                _a.FX13 = a.FX13;
                                _a.FX14 = a.FX14;
                                _a.FX15 = a.FX15;
                                _a.Comment = a.Comment;
                                _a.Note = a.Note;
                                // The article's key values are taken from the module's keyValues,
                                // plus KEY_SYSTEM_TYP, page name and page description from the
                                // page. The module's own keyValues does not set KEY_SYSTEM_TYP, so
                                // it is read from the page here.
                                _a.keyValues = new KeyValues();
                                _a.keyValues.KEY_ASP_NAME = _modul.keyValues.KEY_ASP_NAME;
                                _a.keyValues.KEY_ASP_DESCRIPTION = _modul.keyValues.KEY_ASP_DESCRIPTION;
                                _a.keyValues.KEY_PROPERTY = _modul.keyValues.KEY_PROPERTY;
                                _a.keyValues.KEY_BUILDING = _modul.keyValues.KEY_BUILDING;
                                _a.keyValues.KEY_ASP = _modul.keyValues.KEY_ASP;
                                _a.keyValues.KEY_CPU = _modul.keyValues.KEY_CPU;
                                _a.keyValues.KEY_INSTALLATION = _modul.keyValues.KEY_INSTALLATION;
                                _a.keyValues.KEY_ASSEMBLY = _modul.keyValues.KEY_ASSEMBLY;
                                _a.keyValues.KEY_SYSTEM_NAME = _modul.keyValues.KEY_SYSTEM_NAME;
                                _a.keyValues.KEY_SYSTEM_DESCRIPTION = _modul.keyValues.KEY_SYSTEM_DESCRIPTION;
                                _a.keyValues.KEY_SYSTEM = _modul.keyValues.KEY_SYSTEM;
                                _a.keyValues.KEY_SYSTEM_TYP = p.KEY_SYSTEM_TYP;
                                _a.keyValues.KEY_TYP = _modul.keyValues.KEY_TYP;
                                _a.keyValues.KEY_PAGE_NAME = p.PAGE_NAME;
                                _a.keyValues.KEY_PAGE_DESCRIPTION = p.PAGE_DESCRIPTION;
                                // A module-level article has no component, datapoint, wire or
                                // local system of its own. All of those key fields are set to
                                // empty strings, so they hold "" and not whatever default
                                // KeyValues would give.
                                _a.keyValues.KEY_COMPONENT_SIGN = "";
                                _a.keyValues.KEY_COMPONENT_COUNT = "";
                                _a.keyValues.KEY_COMPONENT_FUNCTION = "";
                                _a.keyValues.KEY_COMPONENT_ENGRAVED = "";
                                _a.keyValues.KEY_COMPONENT_INSTALLATION = "";
                                _a.keyValues.KEY_COMPONENT_TECHNICAL = "";
                                _a.keyValues.KEY_COMPONENT_LEVEL = "";
                                _a.keyValues.KEY_COMPONENT_ROOM = "";
                                _a.keyValues.KEY_COMPONENT_SEGMENT = "";
                                _a.keyValues.KEY_COMPONENT_MARK = "";
                                _a.keyValues.KEY_DATAPOINT_SIGN = "";
                                _a.keyValues.KEY_DATAPOINT_COUNTER = "";
                                _a.keyValues.KEY_DATAPOINT_TYPE = "";
                                _a.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                                _a.keyValues.KEY_DATAPOINT_LVB = "";
                                _a.keyValues.KEY_DATAPOINT_SIGNAL = "";
                                _a.keyValues.KEY_DATAPOINT_FUNCTION = "";
                                _a.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                                _a.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                                _a.keyValues.KEY_WIRE_SIGN = "";
                                _a.keyValues.KEY_WIRE_COUNTER = "";
                                _a.keyValues.KEY_WIRE_FUNCTION = "";
                                _a.keyValues.KEY_LOCAL_SYSTEM_NAME = "";
                                _a.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = "";
                                _a.keyValues.KEY_LOCAL_SYSTEM = "";
                                // No system name or description is written for module-level
                                // articles. Only key_system carries system information, inherited
                                // from the module. No component key or label is set either.
                                _a.system_name = "";
                                _a.system_description = "";
                                _a.key_system = _modul.key_system;
                                _a.key_component = "";
                                _a.key_component_label = "";
                                // Source tags each copy with the list it came from. The same
                                // ExcelArticle type serves both regular articles ("Article") and
                                // additional articles ("AdditionalArticle").
                                _a.Source = "Article";
                                _modul.harticles.Add(_a);
                            }
                            // Additional articles are handled exactly like the articles above.
                            // They use the same PageID and MakroID match and the same key-value
                            // inheritance, but they go into zarticles.
                            List<ExcelArticle> _za_add = new List<ExcelArticle>();
                            foreach (ExcelArticle z in _za.Where(o => o.PageID == p.PAGE_ID && o.MakroID == _modul.MakroID).ToList())
                            {
                                ExcelArticle _z = new ExcelArticle();
                                _z.ArticleID = z.ArticleID;
                                _z.MakroID = z.MakroID;
                                _z.ComponentID = z.ComponentID;
                                _z.PageID = z.PageID;
                                _z.LinkID = z.LinkID;
                                _z.Name = z.Name;
                                _z.Description = z.Description;
                                _z.Manufacturer_Long = z.Manufacturer_Long;
                                _z.Manufacturer_Short = z.Manufacturer_Short;
                                _z.Supplier = z.Supplier;
                                _z.Group = z.Group;
                                _z.OnSite = z.OnSite;
                                _z.EAN = z.EAN;
                                _z.OrderNumber = z.OrderNumber;
                                _z.Quantity = z.Quantity;
                                _z.Unit = z.Unit;
                                _z.Tender_Group = z.Tender_Group;
                                _z.Tender_Type = z.Tender_Type;
                                _z.Tender_Short = z.Tender_Short;
                                _z.Tender_Long = z.Tender_Long;
                                _z.Editor = z.Editor;
                                _z.EditorDate = z.EditorDate;
                                _z.Creator = z.Creator;
                                _z.CreatorDate = z.CreatorDate;
                                _z.Mark = z.Mark;
                                _z.File_Function_1 = z.File_Function_1;
                                _z.File_Path_1 = z.File_Path_1;
                                _z.File_Function_2 = z.File_Function_2;
                                _z.File_Path_2 = z.File_Path_2;
                                _z.File_Function_3 = z.File_Function_3;
                                _z.File_Path_3 = z.File_Path_3;
                                _z.File_Function_4 = z.File_Function_4;
                                _z.File_Path_4 = z.File_Path_4;
                                _z.FX1 = z.FX1;
                                _z.FX2 = z.FX2;
                                _z.FX3 = z.FX3;
                                _z.FX4 = z.FX4;
                                _z.FX5 = z.FX5;
                                _z.FX6 = z.FX6;
                                _z.FX7 = z.FX7;
                                _z.FX8 = z.FX8;
                                _z.FX9 = z.FX9;
                                _z.FX10 = z.FX10;
                                _z.FX11 = z.FX11;
                                _z.FX12 = z.FX12;
                                _z.FX13 = z.FX13;
                                _z.FX14 = z.FX14;
                                _z.FX15 = z.FX15;
                                _z.Comment = z.Comment;
                                _z.Note = z.Note;
                                _z.keyValues = new KeyValues();
                                _z.keyValues.KEY_ASP_NAME = _modul.keyValues.KEY_ASP_NAME;
                                _z.keyValues.KEY_ASP_DESCRIPTION = _modul.keyValues.KEY_ASP_DESCRIPTION;
                                _z.keyValues.KEY_PROPERTY = _modul.keyValues.KEY_PROPERTY;
                                _z.keyValues.KEY_BUILDING = _modul.keyValues.KEY_BUILDING;
                                _z.keyValues.KEY_ASP = _modul.keyValues.KEY_ASP;
                                _z.keyValues.KEY_CPU = _modul.keyValues.KEY_CPU;
                                _z.keyValues.KEY_INSTALLATION = _modul.keyValues.KEY_INSTALLATION;
                                _z.keyValues.KEY_ASSEMBLY = _modul.keyValues.KEY_ASSEMBLY;
                                _z.keyValues.KEY_SYSTEM_NAME = _modul.keyValues.KEY_SYSTEM_NAME;
                                _z.keyValues.KEY_SYSTEM_DESCRIPTION = _modul.keyValues.KEY_SYSTEM_DESCRIPTION;
                                _z.keyValues.KEY_SYSTEM = _modul.keyValues.KEY_SYSTEM;
                                _z.keyValues.KEY_SYSTEM_TYP = p.KEY_SYSTEM_TYP;
                                _z.keyValues.KEY_TYP = _modul.keyValues.KEY_TYP;
                                _z.keyValues.KEY_PAGE_NAME = p.PAGE_NAME;
                                _z.keyValues.KEY_PAGE_DESCRIPTION = p.PAGE_DESCRIPTION;
                                _z.keyValues.KEY_COMPONENT_SIGN = "";
                                _z.keyValues.KEY_COMPONENT_COUNT = "";
                                _z.keyValues.KEY_COMPONENT_FUNCTION = "";
                                _z.keyValues.KEY_COMPONENT_ENGRAVED = "";
                                _z.keyValues.KEY_COMPONENT_INSTALLATION = "";
                                _z.keyValues.KEY_COMPONENT_TECHNICAL = "";
                                _z.keyValues.KEY_COMPONENT_LEVEL = "";
                                _z.keyValues.KEY_COMPONENT_ROOM = "";
                                _z.keyValues.KEY_COMPONENT_SEGMENT = "";
                                _z.keyValues.KEY_COMPONENT_MARK = "";
                                _z.keyValues.KEY_DATAPOINT_SIGN = "";
                                _z.keyValues.KEY_DATAPOINT_COUNTER = "";
                                _z.keyValues.KEY_DATAPOINT_TYPE = "";
                                _z.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                                _z.keyValues.KEY_DATAPOINT_LVB = "";
                                _z.keyValues.KEY_DATAPOINT_SIGNAL = "";
                                _z.keyValues.KEY_DATAPOINT_FUNCTION = "";
                                _z.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                                _z.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                                _z.keyValues.KEY_WIRE_SIGN = "";
                                _z.keyValues.KEY_WIRE_COUNTER = "";
                                _z.keyValues.KEY_WIRE_FUNCTION = "";
                                _z.keyValues.KEY_LOCAL_SYSTEM_NAME = "";
                                _z.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = "";
                                _z.keyValues.KEY_LOCAL_SYSTEM = "";
                                _z.system_name = "";
                                _z.system_description = "";
                                _z.key_system = _modul.key_system;
                                _z.key_component = "";
                                _z.key_component_label = "";
                                // This tag is what tells additional articles apart from regular
                                // ones once both use the same type.
                                _z.Source = "AdditionalArticle";
                                _modul.zarticles.Add(_z);
                            }
                            // Interfaces attached to a module are found by comparing the
                            // interface's ComponentID with the module's ModulID, on the same page.
                            // Component interfaces further down use the same ComponentID field
                            // against the component's id. Which list an interface joins therefore
                            // depends on which kind of id its ComponentID matches.
                            List<ExcelInterface> _ifs_add = new List<ExcelInterface>();
                            foreach (ExcelInterface it in _ii.Where(o => o.PageID == p.PAGE_ID && o.ComponentID == _modul.ModulID).ToList())
                            {
                                ExcelInterface _if = new ExcelInterface();
                                _if.InterfaceID = it.InterfaceID;
                                _if.ComponentID = it.ComponentID;
                                _if.PageID = it.PageID;
                                _if.Key = it.Key;
                                _if.Counter = it.Counter;
                                _if.Alias = it.Alias;
                                _if.Type = it.Type;
                                _if.Protocol = it.Protocol;
                                _if.Address = it.Address;
                                _if.HardwareAddress = it.HardwareAddress;
                                _if.Gateway = it.Gateway;
                                _if.Domainnamesystem_1 = it.Domainnamesystem_1;
                                _if.Domainnamesystem_2 = it.Domainnamesystem_2;
                                _if.Subnetmask = it.Subnetmask;
                                _if.Ports = it.Ports;
                                _if.Options = it.Options;
                                _if.Tag = it.Tag;
                                _if.Login = it.Login;
                                _if.Group = it.Group;
                                _if.Comment = it.Comment;
                                _if.Note = it.Note;
                                _if.Mark = it.Mark;
                                // As with modules, KeyCounter joins the interface's Key and
                                // Counter with +. With string parts, "IF" and "2" give "IF2".
                                _if.KeyCounter = it.Key + it.Counter;
                                // key_interface is left empty. No if_key call produces an
                                // interface key anywhere in this method, for module or component
                                // interfaces.
                                _if.key_interface = "";
                                // Module interfaces take their key values from the module, plus
                                // the page's system type, page name and page description. Every
                                // component, datapoint, wire and local-system field is set to an
                                // empty string.
                                _if.keyValues = new KeyValues();
                                _if.keyValues.KEY_ASP_NAME = _modul.keyValues.KEY_ASP_NAME;
                                _if.keyValues.KEY_ASP_DESCRIPTION = _modul.keyValues.KEY_ASP_DESCRIPTION;
                                _if.keyValues.KEY_PROPERTY = _modul.keyValues.KEY_PROPERTY;
                                _if.keyValues.KEY_BUILDING = _modul.keyValues.KEY_BUILDING;
                                _if.keyValues.KEY_ASP = _modul.keyValues.KEY_ASP;
                                _if.keyValues.KEY_CPU = _modul.keyValues.KEY_CPU;
                                _if.keyValues.KEY_INSTALLATION = _modul.keyValues.KEY_INSTALLATION;
                                _if.keyValues.KEY_ASSEMBLY = _modul.keyValues.KEY_ASSEMBLY;
                                _if.keyValues.KEY_SYSTEM_NAME = _modul.keyValues.KEY_SYSTEM_NAME;
                                _if.keyValues.KEY_SYSTEM_DESCRIPTION = _modul.keyValues.KEY_SYSTEM_DESCRIPTION;
                                _if.keyValues.KEY_SYSTEM = _modul.keyValues.KEY_SYSTEM;
                                _if.keyValues.KEY_SYSTEM_TYP = p.KEY_SYSTEM_TYP;
                                _if.keyValues.KEY_TYP = _modul.keyValues.KEY_TYP;
                                _if.keyValues.KEY_PAGE_NAME = p.PAGE_NAME;
                                _if.keyValues.KEY_PAGE_DESCRIPTION = p.PAGE_DESCRIPTION;
                                _if.keyValues.KEY_COMPONENT_SIGN = "";
                                _if.keyValues.KEY_COMPONENT_COUNT = "";
                                _if.keyValues.KEY_COMPONENT_FUNCTION = "";
                                _if.keyValues.KEY_COMPONENT_ENGRAVED = "";
                                _if.keyValues.KEY_COMPONENT_INSTALLATION = "";
                                _if.keyValues.KEY_COMPONENT_TECHNICAL = "";
                                _if.keyValues.KEY_COMPONENT_LEVEL = "";
                                _if.keyValues.KEY_COMPONENT_ROOM = "";
                                _if.keyValues.KEY_COMPONENT_SEGMENT = "";
                                _if.keyValues.KEY_COMPONENT_MARK = "";
                                _if.keyValues.KEY_DATAPOINT_SIGN = "";
                                _if.keyValues.KEY_DATAPOINT_COUNTER = "";
                                _if.keyValues.KEY_DATAPOINT_TYPE = "";
                                _if.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                                _if.keyValues.KEY_DATAPOINT_LVB = "";
                                _if.keyValues.KEY_DATAPOINT_SIGNAL = "";
                                _if.keyValues.KEY_DATAPOINT_FUNCTION = "";
                                _if.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                                _if.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                                _if.keyValues.KEY_WIRE_SIGN = "";
                                _if.keyValues.KEY_WIRE_COUNTER = "";
                                _if.keyValues.KEY_WIRE_FUNCTION = "";
                                _if.keyValues.KEY_LOCAL_SYSTEM_NAME = "";
                                _if.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = "";
                                _if.keyValues.KEY_LOCAL_SYSTEM = "";
                                _if.system_description = "";
                                _if.key_system = _modul.key_system;
                                _if.system_name = "";
                                _if.key_component = "";
                                _if.key_component_label = "";
                                _modul.interfaces.Add(_if);
                            }
                            // The module is added only after all four child lists are filled. An
                            // exception during any child loop means this module never reaches the
                            // export.
                            _exasps.moduls.Add(_modul);
                        }
                        // Each component row becomes a new ExcelComponent that collects
                        // datapoints, wires, interfaces, articles and additional articles. It is
                        // then added to the export's components list.
                        foreach (ExcelComponent c in _cc)
                        {
                            ExcelComponent _component = new ExcelComponent();
                            _component.PageID = c.PageID;
                            _component.ComponentID = c.ComponentID;
                            _component.MakroID = c.MakroID;
                            _component.Key = c.Key;
                            _component.Counter = c.Counter;
                            _component.Function = c.Function;
                            _component.Installation = c.Installation;
                            _component.TechnicalSpecification = c.TechnicalSpecification;
                            _component.Level = c.Level;
                            _component.Room = c.Room;
                            _component.Segment = c.Segment;
                            _component.FunctionPlace = c.FunctionPlace;
                            _component.Symbol = c.Symbol;
                            _component.Engraved = c.Engraved;
                            _component.Mark = c.Mark;
                            _component.Local_System_Key = c.Local_System_Key;
                            _component.Local_System_Description = c.Local_System_Description;
                            _component.Local_System_Name = c.Local_System_Name;
                            _component.BusDevice = c.BusDevice;
                            _component.BusAddress = c.BusAddress;
                            // Component key values combine the page's keys, including
                            // KEY_SYSTEM_TYP, with the component's own fields. The datapoints,
                            // wires, interfaces and articles below inherit from this object's
                            // keyValues and fields.
                            _component.keyValues = new KeyValues();
                            _component.keyValues.KEY_ASP_NAME = p.KEY_ASP_NAME;
                            _component.keyValues.KEY_ASP_DESCRIPTION = p.KEY_ASP_DESCRIPTION;
                            _component.keyValues.KEY_PROPERTY = p.KEY_PROPERTY;
                            _component.keyValues.KEY_BUILDING = p.KEY_BUILDING;
                            _component.keyValues.KEY_ASP = p.KEY_ASP;
                            _component.keyValues.KEY_CPU = p.KEY_CPU;
                            _component.keyValues.KEY_INSTALLATION = p.KEY_INSTALLATION;
                            _component.keyValues.KEY_ASSEMBLY = p.KEY_ASSEMBLY;
                            _component.keyValues.KEY_SYSTEM_NAME = p.KEY_SYSTEM_NAME;
                            _component.keyValues.KEY_SYSTEM_DESCRIPTION = p.KEY_SYSTEM_DESCRIPTION;
                            _component.keyValues.KEY_SYSTEM = p.KEY_SYSTEM;
                            _component.keyValues.KEY_SYSTEM_TYP = p.KEY_SYSTEM_TYP;
                            _component.keyValues.KEY_TYP = p.KEY_TYP;
                            _component.keyValues.KEY_PAGE_NAME = p.PAGE_NAME;
                            _component.keyValues.KEY_PAGE_DESCRIPTION = p.PAGE_DESCRIPTION;
                            _component.keyValues.KEY_COMPONENT_SIGN = c.Key;
                            _component.keyValues.KEY_COMPONENT_COUNT = c.Counter;
                            _component.keyValues.KEY_COMPONENT_FUNCTION = c.Function;
                            _component.keyValues.KEY_COMPONENT_ENGRAVED = c.Engraved;
                            _component.keyValues.KEY_COMPONENT_INSTALLATION = c.Installation;
                            // The FUNCTIONPLACE and SYMBOL key fields are read from the copy just
                            // made, not from the source row. They hold the same values, because
                            // the copy took them from c above.
                            _component.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;
                            _component.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
                            _component.keyValues.KEY_COMPONENT_TECHNICAL = c.TechnicalSpecification;
                            _component.keyValues.KEY_COMPONENT_LEVEL = c.Level;
                            _component.keyValues.KEY_COMPONENT_ROOM = c.Room;
                            _component.keyValues.KEY_COMPONENT_SEGMENT = c.Segment;
                            _component.keyValues.KEY_COMPONENT_MARK = c.Mark;
                            // A component has no datapoint of its own, so the datapoint key fields
                            // are emptied. The wire fields are not set here at all.
                            _component.keyValues.KEY_DATAPOINT_SIGN = "";
                            _component.keyValues.KEY_DATAPOINT_COUNTER = "";
                            _component.keyValues.KEY_DATAPOINT_TYPE = "";
                            _component.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                            _component.keyValues.KEY_DATAPOINT_LVB = "";
                            _component.keyValues.KEY_DATAPOINT_SIGNAL = "";
                            _component.keyValues.KEY_DATAPOINT_FUNCTION = "";
                            _component.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                            _component.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                            // The component's local system fields feed both the component key
                            // below and the replacement applied when the page system is "%".
                            _component.keyValues.KEY_LOCAL_SYSTEM_NAME = c.Local_System_Name;
                            _component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = c.Local_System_Description;
                            _component.keyValues.KEY_LOCAL_SYSTEM = c.Local_System_Key;
                            // The component key and its label are built before the "%" check. They
                            // therefore use the page's system name and description, not the local
                            // ones that may replace them a few lines down. Moving these calls
                            // below the check would change the generated keys.
                            _component.key_component = if_key.Create_Component_Key(_component.keyValues);
                            _component.key_component_label = if_key.Create_Component_Label_Key(_component.keyValues);
                            // The page system value "%" selects the component's local system. For
                            // example, if the page has KEY_SYSTEM "%" and the component has local
                            // name "L1", system_name becomes "L1". KEY_SYSTEM_NAME in keyValues is
                            // overwritten with "L1" as well. The system key and every child copied
                            // after this point see "L1" instead of the page's name.
                            if (_component.keyValues.KEY_SYSTEM == "%")
                            {
                                _component.system_name = _component.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                _component.system_description = _component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                                _component.keyValues.KEY_SYSTEM_NAME = _component.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                _component.keyValues.KEY_SYSTEM_DESCRIPTION = _component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                                _component.keyValues.KEY_SYSTEM = _component.keyValues.KEY_SYSTEM;
                            }
                            else
                            {
                                // For any other page system value, the component shows the page's
                                // system name and description, and keyValues is left as built.
                                _component.system_name = _component.keyValues.KEY_SYSTEM_NAME;
                                _component.system_description = _component.keyValues.KEY_SYSTEM_DESCRIPTION;
                            }
                            // The system key is built after the "%" branch, so it reflects the
                            // local system when that branch ran. The datapoints, wires, interfaces
                            // and articles below copy this key without building their own.
                            _component.key_system = if_key.Create_System_Key(_component.keyValues);
                            List<ExcelDatapoint> _d_add = new List<ExcelDatapoint>();
                            // Datapoints are matched by PageID and by the component's ComponentID.
                            // The datapoints on a component all come from this page's datapoint
                            // list.
                            foreach (ExcelDatapoint d in _dd.Where(o => o.PageID == p.PAGE_ID && o.ComponentID == c.ComponentID).ToList())
                            {
                                ExcelDatapoint _d = new ExcelDatapoint();
                                _d.DatapointID = d.DatapointID;
                                _d.ComponentID = d.ComponentID;
                                _d.PageID = d.PageID;
                                _d.Type = d.Type;
                                _d.Communication = d.Communication;
                                _d.Key = d.Key;
                                _d.Counter = d.Counter;
                                _d.Signal = d.Signal;
                                _d.LVB = d.LVB;
                                _d.Function = d.Function;
                                _d.FunctionShort = d.FunctionShort;
                                _d.FunctionLong = d.FunctionLong;
                                _d.Note = d.Note;
                                _d.Comment = d.Comment;
                                _d.Function_Source = d.Function_Source;
                                _d.Function_Name = d.Function_Name;
                                _d.Function_Note = d.Function_Note;
                                _d.MakroID = d.MakroID;
                                _d.Mark = d.Mark;
                                _d.Hidden = d.Hidden;
                                _d.Option = d.Option;
                                // Datapoint key values are built in three layers: component-level
                                // fields from the processed component, page name, description and
                                // system type from the page, and the datapoint's own fields. The
                                // system name and description read here are the ones after any "%"
                                // replacement.
                                _d.keyValues = new KeyValues();
                                _d.keyValues.KEY_ASP_NAME = _component.keyValues.KEY_ASP_NAME;
                                _d.keyValues.KEY_ASP_DESCRIPTION = _component.keyValues.KEY_ASP_DESCRIPTION;
                                _d.keyValues.KEY_PROPERTY = _component.keyValues.KEY_PROPERTY;
                                _d.keyValues.KEY_BUILDING = _component.keyValues.KEY_BUILDING;
                                _d.keyValues.KEY_ASP = _component.keyValues.KEY_ASP;
                                _d.keyValues.KEY_CPU = _component.keyValues.KEY_CPU;
                                _d.keyValues.KEY_INSTALLATION = _component.keyValues.KEY_INSTALLATION;
                                _d.keyValues.KEY_ASSEMBLY = _component.keyValues.KEY_ASSEMBLY;
                                _d.keyValues.KEY_SYSTEM_NAME = _component.keyValues.KEY_SYSTEM_NAME;
                                _d.keyValues.KEY_SYSTEM_DESCRIPTION = _component.keyValues.KEY_SYSTEM_DESCRIPTION;
                                _d.keyValues.KEY_SYSTEM = _component.keyValues.KEY_SYSTEM;
                                _d.keyValues.KEY_SYSTEM_TYP = p.KEY_SYSTEM_TYP;
                                _d.keyValues.KEY_TYP = _component.keyValues.KEY_TYP;
                                _d.keyValues.KEY_PAGE_NAME = p.PAGE_NAME;
                                _d.keyValues.KEY_PAGE_DESCRIPTION = p.PAGE_DESCRIPTION;
                                _d.keyValues.KEY_COMPONENT_SIGN = _component.Key;
                                _d.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
                                _d.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
                                _d.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
                                _d.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
                                _d.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;
                                _d.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
                                _d.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
                                _d.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                                _d.keyValues.KEY_COMPONENT_ROOM = _component.Room;
                                _d.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
                                _d.keyValues.KEY_COMPONENT_MARK = _component.Mark;
                                // These datapoint fields are the only part that differs between
                                // datapoints of the same component. Together with the inherited
                                // fields they are the input to the datapoint key and label.
                                _d.keyValues.KEY_DATAPOINT_SIGN = d.Key;
                                _d.keyValues.KEY_DATAPOINT_COUNTER = d.Counter;
                                _d.keyValues.KEY_DATAPOINT_TYPE = d.Type;
                                _d.keyValues.KEY_DATAPOINT_COMMUNICATION = d.Communication;
                                _d.keyValues.KEY_DATAPOINT_LVB = d.LVB;
                                _d.keyValues.KEY_DATAPOINT_SIGNAL = d.Signal;
                                _d.keyValues.KEY_DATAPOINT_FUNCTION = d.Function;
                                _d.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = d.FunctionShort;
                                _d.keyValues.KEY_DATAPOINT_FUNCTION_LONG = d.FunctionLong;
                                _d.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
                                _d.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
                                _d.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;
                                // Both the datapoint key and its label come from the full key set.
                                // The system and component keys below are copied from the
                                // component rather than rebuilt, so they match the component
                                // exactly.
                                _d.key_datapoint = if_key.Create_Datapoint_Key(_d.keyValues);
                                _d.key_datapoint_label = if_key.Create_Datapoint_Label_Key(_d.keyValues);
                                // The system name and description copied here are the component's
                                // display values, which already reflect the "%" choice.
                                _d.system_name = _component.system_name;
                                _d.system_description = _component.system_description;
                                _d.key_system = _component.key_system;
                                _d.key_component = _component.key_component;
                                _d.key_component_label = _component.key_component_label;
                                _component.datapoints.Add(_d);
                            }
                            // Wires are matched by PageID and ComponentID in the same way as
                            // datapoints.
                            List<ExcelWire> _w_add = new List<ExcelWire>();
                            foreach (ExcelWire w in _ww.Where(o => o.PageID == p.PAGE_ID && o.ComponentID == c.ComponentID).ToList())
                            {
                                ExcelWire _w = new ExcelWire();
                                _w.WireID = w.WireID;
                                _w.Key = w.Key;
                                _w.Counter = w.Counter;
                                _w.Function = w.Function;
                                _w.Startpoint = w.Startpoint;
                                _w.Startpoint_ID = w.Startpoint_ID;
                                _w.Comment = w.Comment;
                                _w.Note = w.Note;
                                _w.Consumer = w.Consumer;
                                _w.Type = w.Type;
                                _w.Gauge = w.Gauge;
                                _w.Voltage = w.Voltage;
                                _w.Current = w.Current;
                                _w.Power = w.Power;
                                _w.Mark = w.Mark;
                                _w.Distance = w.Distance;
                                _w.ConnectionPoints = w.ConnectionPoints;
                                _w.MakroID = w.MakroID;
                                _w.ComponentID = w.ComponentID;
                                _w.PageID = w.PageID;
                                // key_wire starts as an empty string and is replaced once the key
                                // values are complete. If Create_Wire_Key throws, the exception
                                // ends the build before this wire is added.
                                _w.key_wire = "";
                                _w.keyValues = new KeyValues();
                                _w.keyValues = new KeyValues();
                                // Wire key values inherit the same component-level fields as
                                // datapoints. The datapoint fields are set to empty strings, and
                                // the wire's own Key, Counter and Function fill the wire fields.
                                _w.keyValues.KEY_ASP_NAME = _component.keyValues.KEY_ASP_NAME;
                                _w.keyValues.KEY_ASP_DESCRIPTION = _component.keyValues.KEY_ASP_DESCRIPTION;
                                _w.keyValues.KEY_PROPERTY = _component.keyValues.KEY_PROPERTY;
                                _w.keyValues.KEY_BUILDING = _component.keyValues.KEY_BUILDING;
                                _w.keyValues.KEY_ASP = _component.keyValues.KEY_ASP;
                                _w.keyValues.KEY_CPU = _component.keyValues.KEY_CPU;
                                _w.keyValues.KEY_INSTALLATION = _component.keyValues.KEY_INSTALLATION;
                                _w.keyValues.KEY_ASSEMBLY = _component.keyValues.KEY_ASSEMBLY;
                                _w.keyValues.KEY_SYSTEM_NAME = _component.keyValues.KEY_SYSTEM_NAME;
                                _w.keyValues.KEY_SYSTEM_DESCRIPTION = _component.keyValues.KEY_SYSTEM_DESCRIPTION;
                                _w.keyValues.KEY_SYSTEM = _component.keyValues.KEY_SYSTEM;
                                _w.keyValues.KEY_SYSTEM_TYP = p.KEY_SYSTEM_TYP;
                                _w.keyValues.KEY_TYP = _component.keyValues.KEY_TYP;
                                _w.keyValues.KEY_PAGE_NAME = p.PAGE_NAME;
                                _w.keyValues.KEY_PAGE_DESCRIPTION = p.PAGE_DESCRIPTION;
                                _w.keyValues.KEY_COMPONENT_SIGN = _component.Key;
                                _w.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
                                _w.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
                                _w.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
                                _w.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
                                _w.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;
                                _w.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
                                _w.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
                                _w.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                                _w.keyValues.KEY_COMPONENT_ROOM = _component.Room;
                                _w.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
                                _w.keyValues.KEY_COMPONENT_MARK = _component.Mark;
                                _w.keyValues.KEY_DATAPOINT_SIGN = "";
                                _w.keyValues.KEY_DATAPOINT_COUNTER = "";
                                _w.keyValues.KEY_DATAPOINT_TYPE = "";
                                _w.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                                _w.keyValues.KEY_DATAPOINT_LVB = "";
                                _w.keyValues.KEY_DATAPOINT_SIGNAL = "";
                                _w.keyValues.KEY_DATAPOINT_FUNCTION = "";
                                _w.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                                _w.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                                // These three wire fields are the part of the key input that is
                                // specific to this wire.
                                _w.keyValues.KEY_WIRE_SIGN = w.Key;
                                _w.keyValues.KEY_WIRE_COUNTER = w.Counter;
                                _w.keyValues.KEY_WIRE_FUNCTION = w.Function;
                                _w.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
                                _w.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
                                _w.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;
                                // The wire key is generated from the full key set. Unlike
                                // datapoints, no wire label key is produced.
                                _w.key_wire = if_key.Create_Wire_Key(_w.keyValues);
                                // Wires copy the component's system display values and keys, as
                                // datapoints do, so all children of one component share the same
                                // system and component keys.
                                _w.system_description = _component.system_description;
                                _w.key_system = _component.key_system;
                                _w.system_name = _component.system_name;
                                _w.key_component = _component.key_component;
                                _w.key_component_label = _component.key_component_label;

                                _component.wires.Add(_w);
                            }
                            // Component interfaces are matched by PageID and by the component's
                            // ComponentID. This is the same field compared with ModulID for module
                            // interfaces above.
                            List<ExcelInterface> _ifs_add = new List<ExcelInterface>();
                            foreach (ExcelInterface it in _ii.Where(o => o.PageID == p.PAGE_ID && o.ComponentID == c.ComponentID).ToList())
                            {
                                ExcelInterface _if = new ExcelInterface();
                                _if.InterfaceID = it.InterfaceID;
                                _if.ComponentID = it.ComponentID;
                                _if.PageID = it.PageID;
                                _if.Key = it.Key;
                                _if.Counter = it.Counter;
                                _if.Alias = it.Alias;
                                _if.Type = it.Type;
                                _if.Protocol = it.Protocol;
                                _if.Address = it.Address;
                                _if.HardwareAddress = it.HardwareAddress;
                                _if.Gateway = it.Gateway;
                                _if.Domainnamesystem_1 = it.Domainnamesystem_1;
                                _if.Domainnamesystem_2 = it.Domainnamesystem_2;
                                _if.Subnetmask = it.Subnetmask;
                                _if.Ports = it.Ports;
                                _if.Options = it.Options;
                                _if.Tag = it.Tag;
                                _if.Login = it.Login;
                                _if.Group = it.Group;
                                _if.Comment = it.Comment;
                                _if.Note = it.Note;
                                _if.Mark = it.Mark;
                                // KeyCounter is joined with + as for module interfaces.
                                // key_interface is again left empty.
                                _if.KeyCounter = it.Key + it.Counter;
                                _if.key_interface = "";
                                // Unlike module interfaces, component interfaces inherit the
                                // component's fields, including FunctionPlace, Symbol and local
                                // system. Only the datapoint and wire fields are set to empty
                                // strings.
                                _if.keyValues = new KeyValues();
                                _if.keyValues.KEY_ASP_NAME = _component.keyValues.KEY_ASP_NAME;
                                _if.keyValues.KEY_ASP_DESCRIPTION = _component.keyValues.KEY_ASP_DESCRIPTION;
                                _if.keyValues.KEY_PROPERTY = _component.keyValues.KEY_PROPERTY;
                                _if.keyValues.KEY_BUILDING = _component.keyValues.KEY_BUILDING;
                                _if.keyValues.KEY_ASP = _component.keyValues.KEY_ASP;
                                _if.keyValues.KEY_CPU = _component.keyValues.KEY_CPU;
                                _if.keyValues.KEY_INSTALLATION = _component.keyValues.KEY_INSTALLATION;
                                _if.keyValues.KEY_ASSEMBLY = _component.keyValues.KEY_ASSEMBLY;
                                _if.keyValues.KEY_SYSTEM_NAME = _component.keyValues.KEY_SYSTEM_NAME;
                                _if.keyValues.KEY_SYSTEM_DESCRIPTION = _component.keyValues.KEY_SYSTEM_DESCRIPTION;
                                _if.keyValues.KEY_SYSTEM = _component.keyValues.KEY_SYSTEM;
                                _if.keyValues.KEY_SYSTEM_TYP = p.KEY_SYSTEM_TYP;
                                _if.keyValues.KEY_TYP = _component.keyValues.KEY_TYP;
                                _if.keyValues.KEY_PAGE_NAME = p.PAGE_NAME;
                                _if.keyValues.KEY_PAGE_DESCRIPTION = p.PAGE_DESCRIPTION;
                                _if.keyValues.KEY_COMPONENT_SIGN = _component.Key;
                                _if.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
                                _if.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
                                _if.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;
                                _if.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
                                _if.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
                                _if.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
                                _if.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
                                _if.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                                _if.keyValues.KEY_COMPONENT_ROOM = _component.Room;
                                _if.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
                                _if.keyValues.KEY_COMPONENT_MARK = _component.Mark;
                                _if.keyValues.KEY_DATAPOINT_SIGN = "";
                                _if.keyValues.KEY_DATAPOINT_COUNTER = "";
                                _if.keyValues.KEY_DATAPOINT_TYPE = "";
                                _if.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                                _if.keyValues.KEY_DATAPOINT_LVB = "";
                                _if.keyValues.KEY_DATAPOINT_SIGNAL = "";
                                _if.keyValues.KEY_DATAPOINT_FUNCTION = "";
                                _if.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                                _if.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                                _if.keyValues.KEY_WIRE_SIGN = "";
                                _if.keyValues.KEY_WIRE_COUNTER = "";
                                _if.keyValues.KEY_WIRE_FUNCTION = "";
                                _if.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
                                _if.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
                                _if.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;
                                // The system and component display values and keys are copied from
                                // the component, so these interfaces line up with the component's
                                // datapoints and wires.
                                _if.system_description = _component.system_description;
                                _if.key_system = _component.key_system;
                                _if.system_name = _component.system_name;
                                _if.key_component = _component.key_component;
                                _if.key_component_label = _component.key_component_label;
                                _component.interfaces.Add(_if);
                            }
                            // Component articles are matched by PageID and ComponentID, not by
                            // MakroID as module articles are.
                            List<ExcelArticle> _a_add = new List<ExcelArticle>();
                            foreach (ExcelArticle a in _aa.Where(o => o.PageID == p.PAGE_ID && o.ComponentID == c.ComponentID).ToList())
                            {
                                ExcelArticle _a = new ExcelArticle();
                                _a.ArticleID = a.ArticleID;
                                _a.MakroID = a.MakroID;
                                _a.ComponentID = a.ComponentID;
                                _a.PageID = a.PageID;
                                _a.LinkID = a.LinkID;
                                _a.Name = a.Name;
                                _a.Description = a.Description;
                                _a.Manufacturer_Long = a.Manufacturer_Long;
                                _a.Manufacturer_Short = a.Manufacturer_Short;
                                _a.Supplier = a.Supplier;
                                _a.Group = a.Group;
                                _a.OnSite = a.OnSite;
                                _a.EAN = a.EAN;
                                _a.OrderNumber = a.OrderNumber;
                                _a.Quantity = a.Quantity;
                                _a.Unit = a.Unit;
                                _a.Tender_Group = a.Tender_Group;
                                _a.Tender_Type = a.Tender_Type;
                                _a.Tender_Short = a.Tender_Short;
                                _a.Tender_Long = a.Tender_Long;
                                _a.Editor = a.Editor;
                                _a.EditorDate = a.EditorDate;
                                _a.Creator = a.Creator;
                                _a.CreatorDate = a.CreatorDate;
                                _a.Mark = a.Mark;
                                _a.File_Function_1 = a.File_Function_1;
                                _a.File_Path_1 = a.File_Path_1;
                                _a.File_Function_2 = a.File_Function_2;
                                _a.File_Path_2 = a.File_Path_2;
                                _a.File_Function_3 = a.File_Function_3;
                                _a.File_Path_3 = a.File_Path_3;
                                _a.File_Function_4 = a.File_Function_4;
                                _a.File_Path_4 = a.File_Path_4;
                                _a.FX1 = a.FX1;
                                _a.FX2 = a.FX2;
                                _a.FX3 = a.FX3;
                                _a.FX4 = a.FX4;
                                _a.FX5 = a.FX5;
                                _a.FX6 = a.FX6;
                                _a.FX7 = a.FX7;
                                _a.FX8 = a.FX8;
                                _a.FX9 = a.FX9;
                                _a.FX10 = a.FX10;
                                _a.FX11 = a.FX11;
                                _a.FX12 = a.FX12;
                                _a.FX13 = a.FX13;
                                _a.FX14 = a.FX14;
                                _a.FX15 = a.FX15;
                                _a.Comment = a.Comment;
                                _a.Note = a.Note;
                                // Component article key values carry the component's fields and
                                // local system. KEY_SYSTEM_TYP is not assigned in this block,
                                // unlike in the module-level article blocks.
                                _a.keyValues = new KeyValues();
                                _a.keyValues.KEY_ASP_NAME = _component.keyValues.KEY_ASP_NAME;
                                _a.keyValues.KEY_ASP_DESCRIPTION = _component.keyValues.KEY_ASP_DESCRIPTION;
                                _a.keyValues.KEY_PROPERTY = _component.keyValues.KEY_PROPERTY;
                                _a.keyValues.KEY_BUILDING = _component.keyValues.KEY_BUILDING;
                                _a.keyValues.KEY_ASP = _component.keyValues.KEY_ASP;
                                _a.keyValues.KEY_CPU = _component.keyValues.KEY_CPU;
                                _a.keyValues.KEY_INSTALLATION = _component.keyValues.KEY_INSTALLATION;
                                _a.keyValues.KEY_ASSEMBLY = _component.keyValues.KEY_ASSEMBLY;
                                _a.keyValues.KEY_SYSTEM_NAME = _component.keyValues.KEY_SYSTEM_NAME;
                                _a.keyValues.KEY_SYSTEM_DESCRIPTION = _component.keyValues.KEY_SYSTEM_DESCRIPTION;
                                _a.keyValues.KEY_SYSTEM = _component.keyValues.KEY_SYSTEM;
                                _a.keyValues.KEY_TYP = _component.keyValues.KEY_TYP;
                                _a.keyValues.KEY_PAGE_NAME = p.PAGE_NAME;
                                _a.keyValues.KEY_PAGE_DESCRIPTION = p.PAGE_DESCRIPTION;
                                _a.keyValues.KEY_COMPONENT_SIGN = _component.Key;
                                _a.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
                                _a.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
                                _a.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
                                _a.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
                                _a.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;
                                _a.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
                                _a.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
                                _a.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                                _a.keyValues.KEY_COMPONENT_ROOM = _component.Room;
                                _a.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
                                _a.keyValues.KEY_COMPONENT_MARK = _component.Mark;
                                // An article is not tied to a datapoint or wire, so those key
                                // fields are set to empty strings.
                                _a.keyValues.KEY_DATAPOINT_SIGN = "";
                                _a.keyValues.KEY_DATAPOINT_COUNTER = "";
                                _a.keyValues.KEY_DATAPOINT_TYPE = "";
                                _a.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                                _a.keyValues.KEY_DATAPOINT_LVB = "";
                                _a.keyValues.KEY_DATAPOINT_SIGNAL = "";
                                _a.keyValues.KEY_DATAPOINT_FUNCTION = "";
                                _a.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                                _a.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                                _a.keyValues.KEY_WIRE_SIGN = "";
                                _a.keyValues.KEY_WIRE_COUNTER = "";
                                _a.keyValues.KEY_WIRE_FUNCTION = "";
                                _a.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
                                _a.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
                                _a.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;
                                // Component articles receive the component's system name and
                                // description, its system key, and its component key and label.
                                // Module-level articles left the name, description and component
                                // key fields empty.
                                _a.system_name = _component.system_name;
                                _a.system_description = _component.system_description;
                                _a.key_system = _component.key_system;
                                _a.key_component = _component.key_component;
                                _a.key_component_label = _component.key_component_label;
                                // Regular component articles are tagged "Article", the same tag
                                // module-level articles get.
                                _a.Source = "Article";
                                _component.harticles.Add(_a);
                            }
                            // Additional component articles use the same ComponentID match and the
                            // same key-value inheritance as regular component articles, but go
                            // into zarticles.
                            List<ExcelArticle> _za_add = new List<ExcelArticle>();
                            foreach (ExcelArticle a in _za.Where(o => o.PageID == p.PAGE_ID && o.ComponentID == c.ComponentID).ToList())
                            {
                                ExcelArticle _a = new ExcelArticle();
                                _a.ArticleID = a.ArticleID;
                                _a.MakroID = a.MakroID;
                                _a.ComponentID = a.ComponentID;
                                _a.PageID = a.PageID;
                                _a.LinkID = a.LinkID;
                                _a.Name = a.Name;
                                _a.Description = a.Description;
                                _a.Manufacturer_Long = a.Manufacturer_Long;
                                _a.Manufacturer_Short = a.Manufacturer_Short;
                                _a.Supplier = a.Supplier;
                                _a.Group = a.Group;
                                _a.OnSite = a.OnSite;
                                _a.EAN = a.EAN;
                                _a.OrderNumber = a.OrderNumber;
                                _a.Quantity = a.Quantity;
                                _a.Unit = a.Unit;
                                _a.Tender_Group = a.Tender_Group;
                                _a.Tender_Type = a.Tender_Type;
                                _a.Tender_Short = a.Tender_Short;
                                _a.Tender_Long = a.Tender_Long;
                                _a.Editor = a.Editor;
                                _a.EditorDate = a.EditorDate;
                                _a.Creator = a.Creator;
                                _a.CreatorDate = a.CreatorDate;
                                _a.Mark = a.Mark;
                                _a.File_Function_1 = a.File_Function_1;
                                _a.File_Path_1 = a.File_Path_1;
                                _a.File_Function_2 = a.File_Function_2;
                                _a.File_Path_2 = a.File_Path_2;
                                _a.File_Function_3 = a.File_Function_3;
                                _a.File_Path_3 = a.File_Path_3;
                                _a.File_Function_4 = a.File_Function_4;
                                _a.File_Path_4 = a.File_Path_4;
                                _a.FX1 = a.FX1;
                                _a.FX2 = a.FX2;
                                _a.FX3 = a.FX3;
                                _a.FX4 = a.FX4;
                                _a.FX5 = a.FX5;
                                _a.FX6 = a.FX6;
                                _a.FX7 = a.FX7;
                                _a.FX8 = a.FX8;
                                _a.FX9 = a.FX9;
                                _a.FX10 = a.FX10;
                                _a.FX11 = a.FX11;
                                _a.FX12 = a.FX12;
                                _a.FX13 = a.FX13;
                                _a.FX14 = a.FX14;
                                _a.FX15 = a.FX15;
                                _a.Comment = a.Comment;
                                _a.Note = a.Note;
                                _a.keyValues = new KeyValues();
                                _a.keyValues.KEY_ASP_NAME = _component.keyValues.KEY_ASP_NAME;
                                _a.keyValues.KEY_ASP_DESCRIPTION = _component.keyValues.KEY_ASP_DESCRIPTION;
                                _a.keyValues.KEY_PROPERTY = _component.keyValues.KEY_PROPERTY;
                                _a.keyValues.KEY_BUILDING = _component.keyValues.KEY_BUILDING;
                                _a.keyValues.KEY_ASP = _component.keyValues.KEY_ASP;
                                _a.keyValues.KEY_CPU = _component.keyValues.KEY_CPU;
                                _a.keyValues.KEY_INSTALLATION = _component.keyValues.KEY_INSTALLATION;
                                _a.keyValues.KEY_ASSEMBLY = _component.keyValues.KEY_ASSEMBLY;
                                _a.keyValues.KEY_SYSTEM_NAME = _component.keyValues.KEY_SYSTEM_NAME;
                                _a.keyValues.KEY_SYSTEM_DESCRIPTION = _component.keyValues.KEY_SYSTEM_DESCRIPTION;
                                _a.keyValues.KEY_SYSTEM = _component.keyValues.KEY_SYSTEM;
                                _a.keyValues.KEY_TYP = _component.keyValues.KEY_TYP;
                                _a.keyValues.KEY_PAGE_NAME = p.PAGE_NAME;
                                _a.keyValues.KEY_PAGE_DESCRIPTION = p.PAGE_DESCRIPTION;
                                _a.keyValues.KEY_COMPONENT_SIGN = _component.Key;
                                _a.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
                                _a.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
                                _a.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
                                _a.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
                                _a.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;
                                _a.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
                                _a.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
                                _a.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                                _a.keyValues.KEY_COMPONENT_ROOM = _component.Room;
                                _a.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
                                _a.keyValues.KEY_COMPONENT_MARK = _component.Mark;
                                _a.keyValues.KEY_DATAPOINT_SIGN = "";
                                _a.keyValues.KEY_DATAPOINT_COUNTER = "";
                                _a.keyValues.KEY_DATAPOINT_TYPE = "";
                                _a.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                                _a.keyValues.KEY_DATAPOINT_LVB = "";
                                _a.keyValues.KEY_DATAPOINT_SIGNAL = "";
                                _a.keyValues.KEY_DATAPOINT_FUNCTION = "";
                                _a.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                                _a.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                                _a.keyValues.KEY_WIRE_SIGN = "";
                                _a.keyValues.KEY_WIRE_COUNTER = "";
                                _a.keyValues.KEY_WIRE_FUNCTION = "";
                                _a.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
                                _a.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
                                _a.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;
                                _a.system_name = _component.system_name;
                                _a.system_description = _component.system_description;
                                _a.key_system = _component.key_system;
                                _a.key_component = _component.key_component;
                                _a.key_component_label = _component.key_component_label;
                                // This tag separates additional articles from regular ones, which
                                // share the ExcelArticle type.
                                _a.Source = "AdditionalArticle";
                                _component.zarticles.Add(_a);
                            }
                            // The component joins the export only after all five child lists are
                            // built. An exception in any child loop leaves this component out.
                            _exasps.components.Add(_component);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is shown in a message box and not rethrown. Callers cannot
                    // tell from the return value whether the build finished, and they receive
                    // whatever pages and items were completed before the failure.
                    MessageBox.Show(ex.Message, "Export", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            // Clearing the override here returns the cursor to normal after success, a null node
            // or a reported exception.
            Mouse.OverrideCursor = null;
            // The same object is returned on every path: fully built, bare for a null node, or
            // partly built after a failure.
            return _exasps;
        }
        
    }
}
