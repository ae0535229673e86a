/*
 * Builds the spreadsheet data for the project tree node that is selected, but only when that
 * node's Function is "ASP". It fills one ExcelASP row from the node, using the project node from
 * GetProjectNode for missing images and R values. It then collects the node's pages into the
 * shared ProjectAspIspPages field. For each page it loads modules, module IOs, components and
 * datapoints from G_Database.G, copies each into a new object and attaches KeyValues plus keys
 * built by if_key. The result holds zero or one row, and any exception while building discards the
 * row after showing a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;

namespace BELDANOR
{
    public partial class MainWindow
    {
        /// <summary>
        /// Datenmatching für Excel
        /// </summary>
        /// <returns></returns>
        public List<Classes.ExcelASP> GetDataMatching()
        {
            // The wait cursor stays in effect until it is cleared just before the return, on every
            // path, because the catch below handles all exceptions from the row-building block.
            Mouse.OverrideCursor = Cursors.Wait;
            //
            List<Classes.ExcelASP> zeilen = [];
            // The as cast gives null when nothing is selected or the selected item is not a
            // TreeNodeProject, and the method then returns an empty list.
            TreeNodeProject? selectedProject = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            // The comparison is an exact, case-sensitive string match, so only nodes whose
            // Function is exactly "ASP" produce a row.
            if (selectedProject != null && selectedProject.Function == "ASP")
            {
                //-------------------------------------
                // ASP
                //-------------------------------------
                Classes.ExcelASP aspRow = new();
                // Everything from here to the final Add is inside the try, so a failure on any
                // page, module, component or datapoint loses the whole row rather than leaving a
                // partial one.
                try
                {
                    // Reset
                    aspRow.KEY_PROPERTY = selectedProject.Key1;
                    // The node keys map out of numeric order: Key1 is property, Key2 building,
                    // Key3 installation, Key4 ASP and Key5 CPU.
                    aspRow.KEY_BUILDING = selectedProject.Key2;
                    aspRow.KEY_ASP = selectedProject.Key4;
                    // Name and Description of the node become the ASP name and description, which
                    // are later copied into the ASP KeyValues.
                    aspRow.KEY_ASP_NAME = selectedProject.Name;
                    aspRow.KEY_ASP_DESCRIPTION = selectedProject.Description;
                    aspRow.KEY_CPU = selectedProject.Key5;
                    // Installation comes from Key3 even though it is assigned last here.
                    aspRow.KEY_INSTALLATION = selectedProject.Key3;
                    //
                    TreeNodeProject project = GetProjectNode();
                    //
                    aspRow.IMAGE1 = (selectedProject.Image1.Length > 0) ? selectedProject.Image1 : project.Image1;
                    // Each image falls back to the project node's image when the selected node's
                    // value has Length 0. For example, an empty Image2 on the node means
                    // project.Image2 is used, while a non-empty one is kept as is.
                    aspRow.IMAGE2 = (selectedProject.Image2.Length > 0) ? selectedProject.Image2 : project.Image2;
                    //
                    aspRow.R1 = selectedProject.R1.Length > 0 ? selectedProject.R1 : project.R1;
                    // R1 through R30 use the same rule as the images: the node's own value wins
                    // when its Length is greater than 0, otherwise the project node's value is
                    // taken.
                    aspRow.R2 = selectedProject.R2.Length > 0 ? selectedProject.R2 : project.R2;
                    aspRow.R3 = selectedProject.R3.Length > 0 ? selectedProject.R3 : project.R3;
                    aspRow.R4 = selectedProject.R4.Length > 0 ? selectedProject.R4 : project.R4;
                    aspRow.R5 = selectedProject.R5.Length > 0 ? selectedProject.R5 : project.R5;
                    aspRow.R6 = selectedProject.R6.Length > 0 ? selectedProject.R6 : project.R6;
                    aspRow.R7 = selectedProject.R7.Length > 0 ? selectedProject.R7 : project.R7;
                    aspRow.R8 = selectedProject.R8.Length > 0 ? selectedProject.R8 : project.R8;
                    aspRow.R9 = selectedProject.R9.Length > 0 ? selectedProject.R9 : project.R9;
                    aspRow.R10 = selectedProject.R10.Length > 0 ? selectedProject.R10 : project.R10;
                    aspRow.R11 = selectedProject.R11.Length > 0 ? selectedProject.R11 : project.R11;
                    aspRow.R12 = selectedProject.R12.Length > 0 ? selectedProject.R12 : project.R12;
                    aspRow.R13 = selectedProject.R13.Length > 0 ? selectedProject.R13 : project.R13;
                    aspRow.R14 = selectedProject.R14.Length > 0 ? selectedProject.R14 : project.R14;
                    aspRow.R15 = selectedProject.R15.Length > 0 ? selectedProject.R15 : project.R15;
                    aspRow.R16 = selectedProject.R16.Length > 0 ? selectedProject.R16 : project.R16;
                    aspRow.R17 = selectedProject.R17.Length > 0 ? selectedProject.R17 : project.R17;
                    aspRow.R18 = selectedProject.R18.Length > 0 ? selectedProject.R18 : project.R18;
                    aspRow.R19 = selectedProject.R19.Length > 0 ? selectedProject.R19 : project.R19;
                    aspRow.R20 = selectedProject.R20.Length > 0 ? selectedProject.R20 : project.R20;
                    aspRow.R21 = selectedProject.R21.Length > 0 ? selectedProject.R21 : project.R21;
                    aspRow.R22 = selectedProject.R22.Length > 0 ? selectedProject.R22 : project.R22;
                    aspRow.R23 = selectedProject.R23.Length > 0 ? selectedProject.R23 : project.R23;
                    aspRow.R24 = selectedProject.R24.Length > 0 ? selectedProject.R24 : project.R24;
                    aspRow.R25 = selectedProject.R25.Length > 0 ? selectedProject.R25 : project.R25;
                    aspRow.R26 = selectedProject.R26.Length > 0 ? selectedProject.R26 : project.R26;
                    aspRow.R27 = selectedProject.R27.Length > 0 ? selectedProject.R27 : project.R27;
                    aspRow.R28 = selectedProject.R28.Length > 0 ? selectedProject.R28 : project.R28;
                    aspRow.R29 = selectedProject.R29.Length > 0 ? selectedProject.R29 : project.R29;
                    // The fallback is per field, so a row can mix node values and project values,
                    // for example R1 from the node and R2 from the project.
                    aspRow.R30 = selectedProject.R30.Length > 0 ? selectedProject.R30 : project.R30;
                    // RC1 through RC30 are copied straight from the selected node with no project
                    // fallback, so an empty RC value stays empty.
                    aspRow.RC1 = selectedProject.RC1;
                    aspRow.RC2 = selectedProject.RC2;
                    aspRow.RC3 = selectedProject.RC3;
                    aspRow.RC4 = selectedProject.RC4;
                    aspRow.RC5 = selectedProject.RC5;
                    aspRow.RC6 = selectedProject.RC6;
                    aspRow.RC7 = selectedProject.RC7;
                    aspRow.RC8 = selectedProject.RC8;
                    aspRow.RC9 = selectedProject.RC9;
                    aspRow.RC10 = selectedProject.RC10;
                    aspRow.RC11 = selectedProject.RC11;
                    aspRow.RC12 = selectedProject.RC12;
                    aspRow.RC13 = selectedProject.RC13;
                    aspRow.RC14 = selectedProject.RC14;
                    aspRow.RC15 = selectedProject.RC15;
                    aspRow.RC16 = selectedProject.RC16;
                    aspRow.RC17 = selectedProject.RC17;
                    aspRow.RC18 = selectedProject.RC18;
                    aspRow.RC19 = selectedProject.RC19;
                    aspRow.RC20 = selectedProject.RC20;
                    aspRow.RC21 = selectedProject.RC21;
                    aspRow.RC22 = selectedProject.RC22;
                    aspRow.RC23 = selectedProject.RC23;
                    aspRow.RC24 = selectedProject.RC24;
                    aspRow.RC25 = selectedProject.RC25;
                    aspRow.RC26 = selectedProject.RC26;
                    aspRow.RC27 = selectedProject.RC27;
                    aspRow.RC28 = selectedProject.RC28;
                    aspRow.RC29 = selectedProject.RC29;
                    aspRow.RC30 = selectedProject.RC30;

                    // StartpointWire is taken only from the selected node.
                    aspRow.StartpointWire = selectedProject.StartpointWire;

                    //
                    aspRow.keyValues = new Classes.KeyValues();
                    // The ASP KeyValues are filled from the aspRow fields assigned above, so those
                    // assignments must come before this block.
                    aspRow.keyValues.KEY_ASP_NAME = aspRow.KEY_ASP_NAME;
                    aspRow.keyValues.KEY_ASP_DESCRIPTION = aspRow.KEY_ASP_DESCRIPTION;
                    aspRow.keyValues.KEY_PROPERTY = aspRow.KEY_PROPERTY;
                    aspRow.keyValues.KEY_BUILDING = aspRow.KEY_BUILDING;
                    aspRow.keyValues.KEY_ASP = aspRow.KEY_ASP;
                    aspRow.keyValues.KEY_CPU = aspRow.KEY_CPU;
                    // Only the seven ASP-level keys are set here, and Create_ASPISP_Key on the
                    // next line is called after they are all in place.
                    aspRow.keyValues.KEY_INSTALLATION = aspRow.KEY_INSTALLATION;
                    //
                    aspRow.key_asp_generated = if_key.Create_ASPISP_Key(aspRow.keyValues);

                    // Projektseitenlister zurücksetzen
                    List<Classes.ProjectPage> projectPages = [];
                    // The shared field is replaced with an empty list before AspIspFindChildPages
                    // runs, and its contents are copied right after. The page list therefore
                    // depends on that call filling this field during this method.
                    ProjectAspIspPages = [];
                    // AspIspFindChildPages receives the selected node as both of its arguments.
                    if (selectedProject != null)
                    {
                        // Seiten
                        AspIspFindChildPages(selectedProject, selectedProject);
                        // AddRange copies the collected pages into the local list, which drives
                        // the loop below.
                        projectPages.AddRange(ProjectAspIspPages);
                    }
                    // Pages are handled in list order. Modules and components from every page are
                    // appended to the same aspRow lists, so the output concatenates all pages in
                    // that order.
                    foreach (Classes.ProjectPage page in projectPages)
                    {
                        // Seite
                        // Components
                        List<Classes.ExcelComponent> excelComponents = [];
                        // Datapoints
                        List<Classes.ExcelDatapoint> excelDatapoints = [];
                        // Module-IOs
                        List<Classes.ExcelModulIOs> excelModulIOs = [];
                        //
                        excelComponents = G_Database.G.GetExcelComponentsPage(page.PAGE_ID);
                        // Each page triggers separate loads by PAGE_ID for components, datapoints,
                        // modules and module IOs. Datapoints and IOs are loaded once per page and
                        // filtered in memory per component or module.
                        excelDatapoints = G_Database.G.GetExcelDatapointsPage(page.PAGE_ID);
                        //
                        List<Classes.ExcelModul> excelModuls_page = G_Database.G.GetExcelModulsPage(page.PAGE_ID);
                        // The page's module IOs are matched to modules by ModulID further down. An
                        // IO whose ModulID matches no module on the page is never attached.
                        excelModulIOs = G_Database.G.GetExcelModulIOsPage(page.PAGE_ID);
                        // Module 
                        foreach (Classes.ExcelModul excelModule in excelModuls_page)
                        {
                            // A new ExcelModul is filled field by field rather than adding the
                            // loaded object, so the loaded list itself is not changed.
                            Classes.ExcelModul ex_module = new Classes.ExcelModul();
                            {
                                ex_module.PageID = excelModule.PageID;
                                ex_module.ModulID = excelModule.ModulID;
                                ex_module.MakroID = excelModule.MakroID;
                                ex_module.Key = excelModule.Key;
                                ex_module.Counter = excelModule.Counter;
                                // KeyCounter is derived by applying + to the module's own Key and
                                // Counter and does not use any page values.
                                ex_module.KeyCounter = excelModule.Key + excelModule.Counter;
                                // For "SchemaRoom" pages the module CPU is replaced by the page's
                                // KEY_SYSTEM_NAME. For any other page type the module's own CPU is
                                // kept.
                                ex_module.CPU = (page.KEY_SYSTEM_TYP == "SchemaRoom") ? page.KEY_SYSTEM_NAME : excelModule.CPU;
                                ex_module.Type = excelModule.Type;
                                ex_module.Power = excelModule.Power;
                                ex_module.keyValues = new Classes.KeyValues();
                                // Module KeyValues come from the page, not from aspRow, so modules
                                // on different pages can carry different system and page keys.
                                ex_module.keyValues.KEY_ASP_NAME = page.KEY_ASP_NAME;
                                ex_module.keyValues.KEY_ASP_DESCRIPTION = page.KEY_ASP_DESCRIPTION;
                                ex_module.keyValues.KEY_PROPERTY = page.KEY_PROPERTY;
                                ex_module.keyValues.KEY_BUILDING = page.KEY_BUILDING;
                                ex_module.keyValues.KEY_ASP = page.KEY_ASP;
                                ex_module.keyValues.KEY_CPU = page.KEY_CPU;
                                ex_module.keyValues.KEY_INSTALLATION = page.KEY_INSTALLATION;
                                ex_module.keyValues.KEY_ASSEMBLY = page.KEY_ASSEMBLY;
                                ex_module.keyValues.KEY_SYSTEM_NAME = page.KEY_SYSTEM_NAME;
                                ex_module.keyValues.KEY_SYSTEM_DESCRIPTION = page.KEY_SYSTEM_DESCRIPTION;
                                ex_module.keyValues.KEY_SYSTEM = page.KEY_SYSTEM;
                                ex_module.keyValues.KEY_TYP = page.KEY_TYP;
                                ex_module.keyValues.KEY_PAGE_NAME = page.PAGE_NAME;
                                // Only page-level keys are set for modules, and no component or
                                // datapoint fields are filled, before Create_System_Key builds
                                // key_system from them.
                                ex_module.keyValues.KEY_PAGE_DESCRIPTION = page.PAGE_DESCRIPTION;
                                //
                                ex_module.key_system = if_key.Create_System_Key(ex_module.keyValues);
                                //
                                ex_module.key_system_label = page.KEY_SYSTEM_DESCRIPTION;
                                // ToList materialises the IOs for this module before the loop,
                                // using the page-wide list loaded earlier.
                                List<Classes.ExcelModulIOs> ios = excelModulIOs.Where(n => n.ModulID == excelModule.ModulID).ToList();
                                // Every matching IO is copied into a fresh ExcelModulIOs and
                                // appended to the module's IOs list, keeping the order of the
                                // loaded list.
                                foreach (Classes.ExcelModulIOs io in ios)
                                {
                                    // The copy includes the AI, AO, BI and BO fields and the three
                                    // link identifiers exactly as loaded, with no lookup of the
                                    // linked page, component or datapoint.
                                    Classes.ExcelModulIOs mio = new Classes.ExcelModulIOs();
                                    mio.ModulID = io.ModulID;
                                    mio.PageID = io.PageID;
                                    mio.IoID = io.IoID;
                                    mio.Name = io.Name;
                                    mio.Description = io.Description;
                                    mio.Filter = io.Filter;
                                    mio.AI = io.AI;
                                    mio.AO = io.AO;
                                    mio.BI = io.BI;
                                    mio.BO = io.BO;
                                    // The link IDs are carried over unchanged, so they still refer
                                    // to database identifiers rather than to the new objects built
                                    // here.
                                    mio.Link_PageID = io.Link_PageID;
                                    mio.Link_ComponentID = io.Link_ComponentID;
                                    mio.Link_DatapointID = io.Link_DatapointID;
                                    //
                                    ex_module.IOs.Add(mio);
                                }
                                // Module anhängen
                                aspRow.moduls.Add(ex_module);
                            }
                        }
                        // Components
                        foreach (Classes.ExcelComponent excelComponent in excelComponents)
                        {
                            // Datapoints
                            Classes.ExcelComponent ex_component = new Classes.ExcelComponent();
                            {
                                {
                                    //
                                    ex_component.PageID = excelComponent.PageID;
                                    // The IDs are kept so the component's datapoints can be
                                    // matched by ComponentID further down.
                                    ex_component.ComponentID = excelComponent.ComponentID;
                                    ex_component.MakroID = excelComponent.MakroID;
                                    //
                                    ex_component.Key = excelComponent.Key;
                                    // Counter is copied as loaded and later becomes
                                    // KEY_COMPONENT_COUNT for both the component and its
                                    // datapoints.
                                    ex_component.Counter = excelComponent.Counter;
                                    ex_component.Function = excelComponent.Function;
                                    ex_component.Installation = excelComponent.Installation;
                                    ex_component.TechnicalSpecification = excelComponent.TechnicalSpecification;
                                    ex_component.FunctionPlace = excelComponent.FunctionPlace;
                                    ex_component.Symbol = excelComponent.Symbol;
                                    ex_component.Mark = excelComponent.Mark;
                                    ex_component.Engraved = excelComponent.Engraved;
                                    ex_component.Local_System_Key = excelComponent.Local_System_Key;
                                    ex_component.Local_System_Description = excelComponent.Local_System_Description;
                                    ex_component.Local_System_Name = excelComponent.Local_System_Name;
                                    // The bus fields are copied but not put into the component
                                    // KeyValues below.
                                    ex_component.BusDevice = excelComponent.BusDevice;
                                    ex_component.BusAddress = excelComponent.BusAddress;
                                    ex_component.Level = excelComponent.Level;
                                    ex_component.Room = excelComponent.Room;
                                    // Level and Room first take the component's own values, and
                                    // the SchemaRoom block below may replace them.
                                    ex_component.Segment = excelComponent.Segment;
                                    //
                                    if (page.KEY_SYSTEM_TYP == "SchemaRoom")
                                    {
                                        // On "SchemaRoom" pages, "%" in the page key means "keep
                                        // the component's value". Any other page value overrides
                                        // it. For example, a page KEY_LEVEL of "03" sets every
                                        // component on that page to level "03", while "%" keeps
                                        // each component's own level.
                                        ex_component.Level = (page.KEY_LEVEL == "%") ? excelComponent.Level : page.KEY_LEVEL;
                                        // Room follows the same "%" rule as Level, checked
                                        // independently, so a page can fix the room while leaving
                                        // the level per component.
                                        ex_component.Room = (page.KEY_ROOM == "%") ? excelComponent.Room : page.KEY_ROOM;
                                    }
                                    //
                                    ex_component.keyValues = new Classes.KeyValues();
                                    // The page-level keys match those given to modules on the same
                                    // page.
                                    ex_component.keyValues.KEY_ASP_NAME = page.KEY_ASP_NAME;
                                    ex_component.keyValues.KEY_ASP_DESCRIPTION = page.KEY_ASP_DESCRIPTION;
                                    ex_component.keyValues.KEY_PROPERTY = page.KEY_PROPERTY;
                                    ex_component.keyValues.KEY_BUILDING = page.KEY_BUILDING;
                                    ex_component.keyValues.KEY_ASP = page.KEY_ASP;
                                    ex_component.keyValues.KEY_CPU = page.KEY_CPU;
                                    ex_component.keyValues.KEY_INSTALLATION = page.KEY_INSTALLATION;
                                    ex_component.keyValues.KEY_ASSEMBLY = page.KEY_ASSEMBLY;
                                    ex_component.keyValues.KEY_SYSTEM_NAME = page.KEY_SYSTEM_NAME;
                                    ex_component.keyValues.KEY_SYSTEM_DESCRIPTION = page.KEY_SYSTEM_DESCRIPTION;
                                    ex_component.keyValues.KEY_SYSTEM = page.KEY_SYSTEM;
                                    ex_component.keyValues.KEY_TYP = page.KEY_TYP;
                                    ex_component.keyValues.KEY_PAGE_NAME = page.PAGE_NAME;
                                    ex_component.keyValues.KEY_PAGE_DESCRIPTION = page.PAGE_DESCRIPTION;
                                    //
                                    ex_component.keyValues.KEY_COMPONENT_SIGN = excelComponent.Key;
                                    // The component fields in KeyValues mostly come from the
                                    // loaded component, but Level and Room come from ex_component
                                    // so that the SchemaRoom override above reaches the keys.
                                    ex_component.keyValues.KEY_COMPONENT_COUNT = excelComponent.Counter;
                                    ex_component.keyValues.KEY_COMPONENT_FUNCTION = excelComponent.Function;
                                    ex_component.keyValues.KEY_COMPONENT_ENGRAVED = excelComponent.Engraved;
                                    ex_component.keyValues.KEY_COMPONENT_INSTALLATION = excelComponent.Installation;
                                    ex_component.keyValues.KEY_COMPONENT_FUNCTIONPLACE = excelComponent.FunctionPlace;
                                    ex_component.keyValues.KEY_COMPONENT_SYMBOL = excelComponent.Symbol;
                                    ex_component.keyValues.KEY_COMPONENT_TECHNICAL = excelComponent.TechnicalSpecification;
                                    // ex_component.Level is used here rather than
                                    // excelComponent.Level so that the level chosen by the
                                    // SchemaRoom rule is the one that reaches the keys.
                                    ex_component.keyValues.KEY_COMPONENT_LEVEL = ex_component.Level;
                                    ex_component.keyValues.KEY_COMPONENT_ROOM = ex_component.Room;
                                    ex_component.keyValues.KEY_COMPONENT_SEGMENT = excelComponent.Segment;
                                    ex_component.keyValues.KEY_COMPONENT_MARK = excelComponent.Mark;
                                    // The datapoint fields are set to empty strings because a
                                    // component key has no datapoint part.
                                    ex_component.keyValues.KEY_DATAPOINT_SIGN = "";
                                    ex_component.keyValues.KEY_DATAPOINT_COUNTER = "";
                                    ex_component.keyValues.KEY_DATAPOINT_TYPE = "";
                                    ex_component.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                                    ex_component.keyValues.KEY_DATAPOINT_LVB = "";
                                    ex_component.keyValues.KEY_DATAPOINT_SIGNAL = "";
                                    ex_component.keyValues.KEY_DATAPOINT_FUNCTION = "";
                                    ex_component.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                                    ex_component.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                                    // The component's local system values are stored alongside the
                                    // page system, so the branch below can switch to them.
                                    ex_component.keyValues.KEY_LOCAL_SYSTEM_NAME = excelComponent.Local_System_Name;
                                    ex_component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = excelComponent.Local_System_Description;
                                    ex_component.keyValues.KEY_LOCAL_SYSTEM = excelComponent.Local_System_Key;
                                    //
                                    ex_component.key_component = if_key.Create_Component_Key(ex_component.keyValues);
                                    // Both component keys are created here, before the "%" branch
                                    // rewrites the system name and description. They are built
                                    // from the page's system values, while key_system, created
                                    // after the branch, uses the replaced ones.
                                    ex_component.key_component_label = if_key.Create_Component_Label_Key(ex_component.keyValues);
                                    //
                                    if (ex_component.keyValues.KEY_SYSTEM == "%")
                                    {
                                        // Local_system
                                        ex_component.system_name = ex_component.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                        // When the page's KEY_SYSTEM is "%", the component's local
                                        // system name and description become its displayed system.
                                        ex_component.system_description = ex_component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                                        //
                                        ex_component.keyValues.KEY_SYSTEM_NAME = ex_component.keyValues.KEY_LOCAL_SYSTEM_NAME;
                                        // Writing the local values into KeyValues here means
                                        // key_system, and every datapoint that copies this
                                        // KeyValues further down, uses the local system instead of
                                        // the page system.
                                        ex_component.keyValues.KEY_SYSTEM_DESCRIPTION = ex_component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                                        ex_component.keyValues.KEY_SYSTEM = ex_component.keyValues.KEY_SYSTEM;
                                    }
                                    else
                                    {
                                        // System
                                        ex_component.system_name = ex_component.keyValues.KEY_SYSTEM_NAME;
                                        // For any other page KEY_SYSTEM the page's system name and
                                        // description are used unchanged.
                                        ex_component.system_description = ex_component.keyValues.KEY_SYSTEM_DESCRIPTION;
                                    }
                                    //
                                    ex_component.key_system = if_key.Create_System_Key(ex_component.keyValues);
                                    //
                                    List<Classes.ExcelDatapoint> datapoints_component = excelDatapoints.Where(n => n.ComponentID == excelComponent.ComponentID).ToList();
                                    //
                                    DropMarkStyleCache? mark_styleCache = G_DropCache.G.Mark_Style.FirstOrDefault(n => n.Name == excelComponent.Mark);
                                    //
                                    foreach (Classes.ExcelDatapoint datapoint in datapoints_component)
                                    {
                                        // Zeile
                                        Classes.ExcelDatapoint datapoint_x = new Classes.ExcelDatapoint();
                                        {
                                            {
                                                // These defaults (transparent fill, black stroke,
                                                // empty style) remain when neither the component's
                                                // Mark nor the datapoint's Mark has an entry in the
                                                // mark style cache.
                                                datapoint_x.mark_excel_fill = Colors.Transparent;
                                                datapoint_x.mark_excel_stroke = Colors.Black;
                                                datapoint_x.mark_fill = Colors.Transparent;
                                                datapoint_x.mark_stroke = Colors.Black;
                                                datapoint_x.mark_style = "";
                                                //
                                                datapoint_x.DatapointID = datapoint.DatapointID;
                                                // The datapoint's own fields are copied as loaded,
                                                // and its keys are built further down from
                                                // ex_component and these values.
                                                datapoint_x.ComponentID = datapoint.ComponentID;
                                                datapoint_x.PageID = datapoint.PageID;
                                                datapoint_x.Type = datapoint.Type;
                                                datapoint_x.Communication = datapoint.Communication;
                                                datapoint_x.Key = datapoint.Key;
                                                datapoint_x.Counter = datapoint.Counter;
                                                datapoint_x.Signal = datapoint.Signal;
                                                datapoint_x.LVB = datapoint.LVB;
                                                datapoint_x.Function = datapoint.Function;
                                                datapoint_x.FunctionShort = datapoint.FunctionShort;
                                                datapoint_x.FunctionLong = datapoint.FunctionLong;
                                                datapoint_x.Note = datapoint.Note;
                                                datapoint_x.Comment = datapoint.Comment;
                                                datapoint_x.Function_Source = datapoint.Function_Source;
                                                datapoint_x.Function_Name = datapoint.Function_Name;
                                                datapoint_x.MakroID = datapoint.MakroID;
                                                datapoint_x.Mark = datapoint.Mark;
                                                // Hidden and Option are copied like any other field,
                                                // and no datapoint is skipped because of them.
                                                datapoint_x.Hidden = datapoint.Hidden;
                                                datapoint_x.Option = datapoint.Option;
                                                //
                                                datapoint_x.keyValues = new Classes.KeyValues();
                                                // The datapoint's page and system keys are copied
                                                // from the component's KeyValues after the "%"
                                                // branch, so they match the component's system
                                                // choice.
                                                datapoint_x.keyValues.KEY_ASP_NAME = ex_component.keyValues.KEY_ASP_NAME;
                                                datapoint_x.keyValues.KEY_ASP_DESCRIPTION = ex_component.keyValues.KEY_ASP_DESCRIPTION;
                                                datapoint_x.keyValues.KEY_PROPERTY = ex_component.keyValues.KEY_PROPERTY;
                                                datapoint_x.keyValues.KEY_BUILDING = ex_component.keyValues.KEY_BUILDING;
                                                datapoint_x.keyValues.KEY_ASP = ex_component.keyValues.KEY_ASP;
                                                datapoint_x.keyValues.KEY_CPU = ex_component.keyValues.KEY_CPU;
                                                datapoint_x.keyValues.KEY_INSTALLATION = ex_component.keyValues.KEY_INSTALLATION;
                                                datapoint_x.keyValues.KEY_ASSEMBLY = ex_component.keyValues.KEY_ASSEMBLY;
                                                // After a "%" page system these three values are the
                                                // component's local system name and description and
                                                // the unchanged "%" key.
                                                datapoint_x.keyValues.KEY_SYSTEM_NAME = ex_component.keyValues.KEY_SYSTEM_NAME;
                                                datapoint_x.keyValues.KEY_SYSTEM_DESCRIPTION = ex_component.keyValues.KEY_SYSTEM_DESCRIPTION;
                                                datapoint_x.keyValues.KEY_SYSTEM = ex_component.keyValues.KEY_SYSTEM;
                                                datapoint_x.keyValues.KEY_TYP = ex_component.keyValues.KEY_TYP;
                                                datapoint_x.keyValues.KEY_PAGE_NAME = ex_component.keyValues.KEY_PAGE_NAME;
                                                datapoint_x.keyValues.KEY_PAGE_DESCRIPTION = ex_component.keyValues.KEY_PAGE_DESCRIPTION;
                                                //
                                                datapoint_x.keyValues.KEY_COMPONENT_SIGN = ex_component.Key;
                                                // The component part repeats the component's values,
                                                // including the Level and Room that may have been
                                                // replaced by the SchemaRoom rule.
                                                datapoint_x.keyValues.KEY_COMPONENT_COUNT = ex_component.Counter;
                                                datapoint_x.keyValues.KEY_COMPONENT_FUNCTION = ex_component.Function;
                                                datapoint_x.keyValues.KEY_COMPONENT_ENGRAVED = ex_component.Engraved;
                                                datapoint_x.keyValues.KEY_COMPONENT_INSTALLATION = ex_component.Installation;
                                                datapoint_x.keyValues.KEY_COMPONENT_FUNCTIONPLACE = ex_component.FunctionPlace;
                                                datapoint_x.keyValues.KEY_COMPONENT_SYMBOL = ex_component.Symbol;
                                                datapoint_x.keyValues.KEY_COMPONENT_TECHNICAL = ex_component.TechnicalSpecification;
                                                datapoint_x.keyValues.KEY_COMPONENT_LEVEL = ex_component.Level;
                                                datapoint_x.keyValues.KEY_COMPONENT_ROOM = ex_component.Room;
                                                datapoint_x.keyValues.KEY_COMPONENT_SEGMENT = ex_component.Segment;
                                                // The component Mark is stored as a key value, while
                                                // the datapoint's own Mark decides its style below.
                                                datapoint_x.keyValues.KEY_COMPONENT_MARK = ex_component.Mark;
                                                //
                                                datapoint_x.keyValues.KEY_DATAPOINT_SIGN = datapoint.Key;
                                                // This is the only place the datapoint fields of
                                                // KeyValues receive real values instead of empty
                                                // strings.
                                                datapoint_x.keyValues.KEY_DATAPOINT_COUNTER = datapoint.Counter;
                                                datapoint_x.keyValues.KEY_DATAPOINT_TYPE = datapoint.Type;
                                                datapoint_x.keyValues.KEY_DATAPOINT_COMMUNICATION = datapoint.Communication;
                                                datapoint_x.keyValues.KEY_DATAPOINT_LVB = datapoint.LVB;
                                                datapoint_x.keyValues.KEY_DATAPOINT_SIGNAL = datapoint.Signal;
                                                datapoint_x.keyValues.KEY_DATAPOINT_FUNCTION = datapoint.Function;
                                                datapoint_x.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = datapoint.FunctionShort;
                                                datapoint_x.keyValues.KEY_DATAPOINT_FUNCTION_LONG = datapoint.FunctionLong;
                                                //
                                                datapoint_x.keyValues.KEY_LOCAL_SYSTEM_NAME = ex_component.Local_System_Name;
                                                // The local system values are taken from the
                                                // component fields, not from its KeyValues, so they
                                                // match what the component loaded.
                                                datapoint_x.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = ex_component.Local_System_Description;
                                                datapoint_x.keyValues.KEY_LOCAL_SYSTEM = ex_component.Local_System_Key;
                                                //
                                                datapoint_x.key_datapoint = if_key.Create_Datapoint_Key(datapoint_x.keyValues);
                                                // Both datapoint keys are built once the KeyValues
                                                // is fully filled, and the component keys below are
                                                // copied rather than rebuilt.
                                                datapoint_x.key_datapoint_label = if_key.Create_Datapoint_Label_Key(datapoint_x.keyValues);
                                                //
                                                datapoint_x.system_name = ex_component.system_name;
                                                // The system and component keys are reused from the
                                                // component, so every datapoint of a component
                                                // shares them.
                                                datapoint_x.system_description = ex_component.system_description;
                                                datapoint_x.key_system = ex_component.key_system;
                                                datapoint_x.key_component = ex_component.key_component;
                                                // The component label key is passed through
                                                // unchanged for use on the datapoint's row.
                                                datapoint_x.key_component_label = ex_component.key_component_label;
                                                //
                                                if (mark_styleCache != null)
                                                {
                                                    // The component's mark style, found once per
                                                    // component before the loop, is applied first to
                                                    // each of its datapoints.
                                                    datapoint_x.mark_excel_fill = mark_styleCache.Excel_Fill;
                                                    datapoint_x.mark_excel_stroke = mark_styleCache.Excel_Stroke;
                                                    datapoint_x.mark_fill = mark_styleCache.Fill;
                                                    datapoint_x.mark_stroke = mark_styleCache.Stroke;
                                                    datapoint_x.mark_style = mark_styleCache.Style;
                                                }
                                                //
                                                DropMarkStyleCache? mark_style = G_DropCache.G.Mark_Style.FirstOrDefault(n => n.Name == datapoint_x.Mark);
                                                //
                                                if (mark_style != null)
                                                {
                                                    // The datapoint's own mark style is applied second
                                                    // and overrides the component's. For example, if the
                                                    // component's Mark has a cache entry but the
                                                    // datapoint's does not, the component style remains.
                                                    // FirstOrDefault takes the first entry with a
                                                    // matching Name.
                                                    datapoint_x.mark_excel_fill = mark_style.Excel_Fill;
                                                    datapoint_x.mark_excel_stroke = mark_style.Excel_Stroke;
                                                    datapoint_x.mark_fill = mark_style.Fill;
                                                    datapoint_x.mark_stroke = mark_style.Stroke;
                                                    // All five style values are replaced together, so
                                                    // fill, stroke and style always come from the same
                                                    // cache entry.
                                                    datapoint_x.mark_style = mark_style.Style;
                                                }
                                                // Add
                                                ex_component.datapoints.Add(datapoint_x);
                                            }
                                        }
                                    }
                                }
                                // Add
                                aspRow.components.Add(ex_component);
                            }
                        }
                    }
                    // The row is added only after every page has been processed without an
                    // exception.
                    zeilen.Add(aspRow);
                }
                catch (Exception ex)
                {
                    // Only the exception message is shown. Execution then continues to the cursor
                    // reset, and the method returns the still-empty list.
                    System.Windows.MessageBox.Show(ex.Message);
                }
            }
            // This is reached on every path, including when no ASP node was selected.
            Mouse.OverrideCursor = null;
            // The list is empty when no ASP node is selected or building failed, and otherwise
            // holds exactly one row.
            return zeilen;
        } // Method GetDataMatching
    } // Class 
} // Namespace
