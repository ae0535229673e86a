/*
 * Builds schema datapoint records and writes QUAVOLIA export files for the main window.
 * GetDatapointsSchema walks every page in ProjectAspIspPages and loads that page's components and
 * datapoints from the database. It then returns one flat list of datapoint records carrying
 * generated keys, system names and mark colours. Three context-menu handlers create an export file
 * by copying a template (the bundled empty one, a user-picked project template or a library
 * template), load it into the shared Exporting field and then run the export steps, chosen in a
 * dialog or fixed for libraries. The handlers share TemplatePath and Exporting as window state,
 * and on every path but the early return they end by reactivating the window and clearing any
 * cursor override. Two recursive helpers flatten SqlItem and SqlElement trees into lists.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

using System.Management;
using Microsoft.Win32;

using System.Windows.Forms;
using System.Drawing;
using Point = System.Windows.Point;
using HwndSource = System.Windows.Interop.HwndSource;

using System.Drawing.Imaging;

using BELDANOR.QUAVOLIA;
using BELDANOR.Sql;


namespace BELDANOR
{
    public partial class MainWindow : MahApps.Metro.Controls.MetroWindow, DragDrop.IDropTarget
    {
        /// <summary>
        /// Returns one filled datapoint record for every datapoint on every ASP/ISP page, with
        /// generated keys, system names and mark colours, but only when given a tree node whose
        /// Function is ASP.
        /// </summary>
        public List<Classes.ExcelDatapoint> GetDatapointsSchema(TreeNodeProject _nodeASP)
        {
            // Stays empty and is returned as is when the node is null or is not an ASP node.
            List<Classes.ExcelDatapoint> _results = new List<Classes.ExcelDatapoint>();

            // The Function check is an exact, case-sensitive string comparison, so a node whose
            // Function is "asp" also yields an empty list.
            if (_nodeASP != null && _nodeASP.Function == "ASP")
            {
                Classes.ExcelASP _asp = new Classes.ExcelASP();
                // Any exception inside this block is caught and discarded, so the caller receives
                // the datapoints added before the failure, possibly none, and sees no error.
                try
                {
                    // The node's numbered keys map out of order: Key1 is the property, Key2 the
                    // building, Key3 the installation, Key4 the ASP and Key5 the CPU.
                    _asp.KEY_PROPERTY = _nodeASP.Key1;
                    _asp.KEY_BUILDING = _nodeASP.Key2;
                    _asp.KEY_ASP = _nodeASP.Key4;
                    _asp.KEY_ASP_NAME = _nodeASP.Name;
                    _asp.KEY_ASP_DESCRIPTION = _nodeASP.Description;
                    _asp.KEY_CPU = _nodeASP.Key5;
                    _asp.KEY_INSTALLATION = _nodeASP.Key3;
                    // The thirty R values and the thirty RC values are copied one to one by
                    // matching number.
                    _asp.R1 = _nodeASP.R1;
                    _asp.R2 = _nodeASP.R2;
                    _asp.R3 = _nodeASP.R3;
                    _asp.R4 = _nodeASP.R4;
                    _asp.R5 = _nodeASP.R5;
                    _asp.R6 = _nodeASP.R6;
                    _asp.R7 = _nodeASP.R7;
                    _asp.R8 = _nodeASP.R8;
                    _asp.R9 = _nodeASP.R9;
                    _asp.R10 = _nodeASP.R10;
                    _asp.R11 = _nodeASP.R11;
                    _asp.R12 = _nodeASP.R12;
                    _asp.R13 = _nodeASP.R13;
                    _asp.R14 = _nodeASP.R14;
                    _asp.R15 = _nodeASP.R15;
                    _asp.R16 = _nodeASP.R16;
                    _asp.R17 = _nodeASP.R17;
                    _asp.R18 = _nodeASP.R18;
                    _asp.R19 = _nodeASP.R19;
                    _asp.R20 = _nodeASP.R20;
                    _asp.R21 = _nodeASP.R21;
                    _asp.R22 = _nodeASP.R22;
                    _asp.R23 = _nodeASP.R23;
                    _asp.R24 = _nodeASP.R24;
                    _asp.R25 = _nodeASP.R25;
                    _asp.R26 = _nodeASP.R26;
                    _asp.R27 = _nodeASP.R27;
                    _asp.R28 = _nodeASP.R28;
                    _asp.R29 = _nodeASP.R29;
                    _asp.R30 = _nodeASP.R30;
                    _asp.RC1 = _nodeASP.RC1;
                    _asp.RC2 = _nodeASP.RC2;
                    _asp.RC3 = _nodeASP.RC3;
                    _asp.RC4 = _nodeASP.RC4;
                    _asp.RC5 = _nodeASP.RC5;
                    _asp.RC6 = _nodeASP.RC6;
                    _asp.RC7 = _nodeASP.RC7;
                    _asp.RC8 = _nodeASP.RC8;
                    _asp.RC9 = _nodeASP.RC9;
                    _asp.RC10 = _nodeASP.RC10;
                    _asp.RC11 = _nodeASP.RC11;
                    _asp.RC12 = _nodeASP.RC12;
                    _asp.RC13 = _nodeASP.RC13;
                    _asp.RC14 = _nodeASP.RC14;
                    _asp.RC15 = _nodeASP.RC15;
                    _asp.RC16 = _nodeASP.RC16;
                    _asp.RC17 = _nodeASP.RC17;
                    _asp.RC18 = _nodeASP.RC18;
                    _asp.RC19 = _nodeASP.RC19;
                    _asp.RC20 = _nodeASP.RC20;
                    _asp.RC21 = _nodeASP.RC21;
                    _asp.RC22 = _nodeASP.RC22;
                    _asp.RC23 = _nodeASP.RC23;
                    _asp.RC24 = _nodeASP.RC24;
                    _asp.RC25 = _nodeASP.RC25;
                    _asp.RC26 = _nodeASP.RC26;
                    _asp.RC27 = _nodeASP.RC27;
                    _asp.RC28 = _nodeASP.RC28;
                    _asp.RC29 = _nodeASP.RC29;
                    _asp.RC30 = _nodeASP.RC30;
                    _asp.StartpointWire = _nodeASP.StartpointWire;

                    //KEY ASP
                    _asp.keyValues = new Classes.KeyValues();
                    // The ASP key is generated from these seven values only; the R and RC values
                    // and StartpointWire do not enter it.
                    _asp.keyValues.KEY_ASP_NAME = _asp.KEY_ASP_NAME;
                    _asp.keyValues.KEY_ASP_DESCRIPTION = _asp.KEY_ASP_DESCRIPTION;
                    _asp.keyValues.KEY_PROPERTY = _asp.KEY_PROPERTY;
                    _asp.keyValues.KEY_BUILDING = _asp.KEY_BUILDING;
                    _asp.keyValues.KEY_ASP = _asp.KEY_ASP;
                    _asp.keyValues.KEY_CPU = _asp.KEY_CPU;
                    _asp.keyValues.KEY_INSTALLATION = _asp.KEY_INSTALLATION;
                    _asp.key_asp_generated = if_key.Create_ASPISP_Key(_asp.keyValues);

                    //Seiten durchgehen
                    var _pages = new List<Classes.ProjectPage>();
                    // The pages are copied into a new list, so the loop enumerates a snapshot of
                    // ProjectAspIspPages. The node's keys do not filter the pages: every page in
                    // that list is walked, and the components below take their key parts from the
                    // page, not from the node.
                    _pages.AddRange(ProjectAspIspPages);

                    foreach (Classes.ProjectPage _pagesProject in _pages)
                    {
                        List<Classes.ExcelComponent> _components = new List<Classes.ExcelComponent>();
                        List<Classes.ExcelDatapoint> _datapoints = new List<Classes.ExcelDatapoint>();

                        // Components and datapoints are each fetched once per page by PAGE_ID;
                        // datapoints are matched to their component in memory further down.
                        var _componentsTemp = G_Database.G.GetExcelComponentsPage(_pagesProject.PAGE_ID);

                        _datapoints = G_Database.G.GetExcelDatapointsPage(_pagesProject.PAGE_ID);

                        //Bauteile durchgehen
                        foreach (Classes.ExcelComponent _componentTemp in _componentsTemp)
                        {
                            // A fresh component is built instead of editing the fetched one, so
                            // the level and room overrides below leave _componentTemp untouched.
                            Classes.ExcelComponent _component = new Classes.ExcelComponent();

                            _component.PageID = _componentTemp.PageID;
                            _component.ComponentID = _componentTemp.ComponentID;
                            _component.MakroID = _componentTemp.MakroID;
                            _component.Key = _componentTemp.Key;
                            _component.Counter = _componentTemp.Counter;
                            _component.Function = _componentTemp.Function;
                            _component.Installation = _componentTemp.Installation;
                            _component.FunctionPlace = _componentTemp.FunctionPlace;
                            _component.Symbol = _componentTemp.Symbol;
                            _component.TechnicalSpecification = _componentTemp.TechnicalSpecification;
                            _component.Mark = _componentTemp.Mark;
                            _component.Engraved = _componentTemp.Engraved;
                            _component.Local_System_Key = _componentTemp.Local_System_Key;
                            _component.Local_System_Description = _componentTemp.Local_System_Description;
                            _component.Local_System_Name = _componentTemp.Local_System_Name;
                            _component.BusDevice = _componentTemp.BusDevice;
                            _component.BusAddress = _componentTemp.BusAddress;
                            _component.Level = _componentTemp.Level;
                            _component.Room = _componentTemp.Room;
                            _component.Segment = _componentTemp.Segment;
                            // Only pages whose system type is SchemaRoom apply the page's level
                            // and room.
                            if (_pagesProject.KEY_SYSTEM_TYP == "SchemaRoom")
                            {
                                // A page value of "%" keeps the component's own value and anything
                                // else replaces it. Example: page level "L2" with component level
                                // "L5" gives "L2"; page level "%" gives "L5".
                                _component.Level = _pagesProject.KEY_LEVEL == "%" ? _componentTemp.Level : _pagesProject.KEY_LEVEL;
                                _component.Room = _pagesProject.KEY_ROOM == "%" ? _componentTemp.Room : _pagesProject.KEY_ROOM;
                            }

                            //KEY COMPONENT
                            _component.keyValues = new Classes.KeyValues();
                            // Page-level parts of the component key come from the page, and
                            // component parts come from the fetched component.
                            _component.keyValues.KEY_ASP_NAME = _pagesProject.KEY_ASP_NAME;
                            _component.keyValues.KEY_ASP_DESCRIPTION = _pagesProject.KEY_ASP_DESCRIPTION;
                            _component.keyValues.KEY_PROPERTY = _pagesProject.KEY_PROPERTY;
                            _component.keyValues.KEY_BUILDING = _pagesProject.KEY_BUILDING;
                            _component.keyValues.KEY_ASP = _pagesProject.KEY_ASP;
                            _component.keyValues.KEY_CPU = _pagesProject.KEY_CPU;
                            _component.keyValues.KEY_INSTALLATION = _pagesProject.KEY_INSTALLATION;
                            _component.keyValues.KEY_ASSEMBLY = _pagesProject.KEY_ASSEMBLY;
                            _component.keyValues.KEY_SYSTEM_NAME = _pagesProject.KEY_SYSTEM_NAME;
                            _component.keyValues.KEY_SYSTEM_DESCRIPTION = _pagesProject.KEY_SYSTEM_DESCRIPTION;
                            _component.keyValues.KEY_SYSTEM = _pagesProject.KEY_SYSTEM;
                            _component.keyValues.KEY_TYP = _pagesProject.KEY_TYP;
                            _component.keyValues.KEY_COMPONENT_SIGN = _componentTemp.Key;
                            _component.keyValues.KEY_COMPONENT_COUNT = _componentTemp.Counter;
                            _component.keyValues.KEY_COMPONENT_FUNCTION = _componentTemp.Function;
                            _component.keyValues.KEY_COMPONENT_ENGRAVED = _componentTemp.Engraved;
                            _component.keyValues.KEY_COMPONENT_INSTALLATION = _componentTemp.Installation;
                            _component.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _componentTemp.FunctionPlace;
                            _component.keyValues.KEY_COMPONENT_SYMBOL = _componentTemp.Symbol;
                            _component.keyValues.KEY_COMPONENT_TECHNICAL = _componentTemp.TechnicalSpecification;
                            // Level and room take the values set on _component above, so on
                            // SchemaRoom pages the key carries the page's override.
                            _component.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                            _component.keyValues.KEY_COMPONENT_ROOM = _component.Room;
                            _component.keyValues.KEY_COMPONENT_SEGMENT = _componentTemp.Segment;
                            _component.keyValues.KEY_COMPONENT_MARK = _componentTemp.Mark;
                            // Datapoint parts are blanked so that the component key and label are
                            // built without any datapoint part.
                            _component.keyValues.KEY_DATAPOINT_SIGN = "";
                            _component.keyValues.KEY_DATAPOINT_COUNTER = "";
                            _component.keyValues.KEY_DATAPOINT_TYPE = "";
                            _component.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                            _component.keyValues.KEY_DATAPOINT_LVB = "";
                            _component.keyValues.KEY_DATAPOINT_SIGNAL = "";
                            _component.keyValues.KEY_DATAPOINT_FUNCTION = "";
                            _component.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                            _component.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                            _component.keyValues.KEY_LOCAL_SYSTEM_NAME = _componentTemp.Local_System_Name;
                            _component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _componentTemp.Local_System_Description;
                            _component.keyValues.KEY_LOCAL_SYSTEM = _componentTemp.Local_System_Key;
                            // The component key and label are created before the system
                            // substitution below. They therefore see the page's system name and
                            // description even when KEY_SYSTEM is "%".
                            _component.key_component = if_key.Create_Component_Key(_component.keyValues);
                            _component.key_component_label = if_key.Create_Component_Label_Key(_component.keyValues);

                            // A system key of "%" makes the component's local system stand in: its
                            // local name and description become the component's system name and
                            // description and are written into keyValues before the system key is
                            // built.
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
                                // Any other system key keeps the page's system name and
                                // description.
                                _component.system_name = _component.keyValues.KEY_SYSTEM_NAME;
                                _component.system_description = _component.keyValues.KEY_SYSTEM_DESCRIPTION;
                            }
                            // Built after the substitution, so on "%" pages it uses the local
                            // system name and description.
                            _component.key_system = if_key.Create_System_Key(_component.keyValues);

                            //Datenpunkt durchgehen
                            List<Classes.ExcelDatapoint> _datapointsTemp = new List<Classes.ExcelDatapoint>();

                            // Datapoints are matched by comparing their ComponentID text with the
                            // component's ComponentID converted to a string; for example,
                            // component 42 picks the datapoints whose ComponentID is "42".
                            _datapointsTemp = _datapoints.Where(x => x.ComponentID == _component.ComponentID.ToString()).ToList();

                            // The component's mark style is looked up once per component.
                            // FirstOrDefault returns the first style with that name, or null when
                            // none matches.
                            var _cache = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _component.Mark);

                            foreach (Classes.ExcelDatapoint _datapointTemp in _datapointsTemp) //alle Datapoint's
                            {
                                Classes.ExcelDatapoint _datapoint = new Classes.ExcelDatapoint();

                                // Transparent fill, black stroke and an empty style are kept when
                                // neither the component's mark nor the datapoint's mark has a
                                // style.
                                _datapoint.mark_excel_fill = System.Windows.Media.Colors.Transparent;
                                _datapoint.mark_excel_stroke = System.Windows.Media.Colors.Black;
                                _datapoint.mark_fill = System.Windows.Media.Colors.Transparent;
                                _datapoint.mark_stroke = System.Windows.Media.Colors.Black;
                                _datapoint.mark_style = "";

                                _datapoint.DatapointID = _datapointTemp.DatapointID;
                                _datapoint.ComponentID = _datapointTemp.ComponentID;
                                _datapoint.PageID = _datapointTemp.PageID;
                                _datapoint.Type = _datapointTemp.Type;
                                _datapoint.Communication = _datapointTemp.Communication;
                                _datapoint.Key = _datapointTemp.Key;
                                _datapoint.Counter = _datapointTemp.Counter;
                                _datapoint.Signal = _datapointTemp.Signal;
                                _datapoint.LVB = _datapointTemp.LVB;
                                _datapoint.Function = _datapointTemp.Function;
                                _datapoint.FunctionShort = _datapointTemp.FunctionShort;
                                _datapoint.FunctionLong = _datapointTemp.FunctionLong;
                                _datapoint.Note = _datapointTemp.Note;
                                _datapoint.Comment = _datapointTemp.Comment;
                                _datapoint.Function_Source = _datapointTemp.Function_Source;
                                _datapoint.Function_Name = _datapointTemp.Function_Name;
                                _datapoint.MakroID = _datapointTemp.MakroID;
                                _datapoint.Mark = _datapointTemp.Mark;
                                _datapoint.Hidden = _datapointTemp.Hidden;
                                _datapoint.Option = _datapointTemp.Option;

                                //KEY DATAPOINT
                                _datapoint.keyValues = new Classes.KeyValues();
                                // Page and system parts come from the component's keyValues, so on
                                // a "%" page they already carry the local system name and
                                // description.
                                _datapoint.keyValues.KEY_ASP_NAME = _component.keyValues.KEY_ASP_NAME;
                                _datapoint.keyValues.KEY_ASP_DESCRIPTION = _component.keyValues.KEY_ASP_DESCRIPTION;
                                _datapoint.keyValues.KEY_PROPERTY = _component.keyValues.KEY_PROPERTY;
                                _datapoint.keyValues.KEY_BUILDING = _component.keyValues.KEY_BUILDING;
                                _datapoint.keyValues.KEY_ASP = _component.keyValues.KEY_ASP;
                                _datapoint.keyValues.KEY_CPU = _component.keyValues.KEY_CPU;
                                _datapoint.keyValues.KEY_INSTALLATION = _component.keyValues.KEY_INSTALLATION;
                                _datapoint.keyValues.KEY_ASSEMBLY = _component.keyValues.KEY_ASSEMBLY;
                                _datapoint.keyValues.KEY_SYSTEM_NAME = _component.keyValues.KEY_SYSTEM_NAME;
                                _datapoint.keyValues.KEY_SYSTEM_DESCRIPTION = _component.keyValues.KEY_SYSTEM_DESCRIPTION;
                                _datapoint.keyValues.KEY_SYSTEM = _component.keyValues.KEY_SYSTEM;
                                _datapoint.keyValues.KEY_TYP = _component.keyValues.KEY_TYP;
                                // Component parts are read from the component, whose level and
                                // room may already hold the page's override.
                                _datapoint.keyValues.KEY_COMPONENT_SIGN = _component.Key;
                                _datapoint.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
                                _datapoint.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
                                _datapoint.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
                                _datapoint.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
                                _datapoint.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;
                                _datapoint.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
                                _datapoint.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
                                _datapoint.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                                _datapoint.keyValues.KEY_COMPONENT_ROOM = _component.Room;
                                _datapoint.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
                                _datapoint.keyValues.KEY_COMPONENT_MARK = _component.Mark;
                                _datapoint.keyValues.KEY_DATAPOINT_SIGN = _datapointTemp.Key;
                                _datapoint.keyValues.KEY_DATAPOINT_COUNTER = _datapointTemp.Counter;
                                _datapoint.keyValues.KEY_DATAPOINT_TYPE = _datapointTemp.Type;
                                _datapoint.keyValues.KEY_DATAPOINT_COMMUNICATION = _datapointTemp.Communication;
                                _datapoint.keyValues.KEY_DATAPOINT_LVB = _datapointTemp.LVB;
                                _datapoint.keyValues.KEY_DATAPOINT_SIGNAL = _datapointTemp.Signal;
                                _datapoint.keyValues.KEY_DATAPOINT_FUNCTION = _datapointTemp.Function;
                                _datapoint.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = _datapointTemp.FunctionShort;
                                _datapoint.keyValues.KEY_DATAPOINT_FUNCTION_LONG = _datapointTemp.FunctionLong;
                                _datapoint.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
                                _datapoint.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
                                _datapoint.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;
                                // Each datapoint gets its own key and label; the system and
                                // component keys below are taken over from the component
                                // unchanged.
                                _datapoint.key_datapoint = if_key.Create_Datapoint_Key(_datapoint.keyValues);
                                _datapoint.key_datapoint_label = if_key.Create_Datapoint_Label_Key(_datapoint.keyValues);
                                // The system name and description come from the component, which
                                // already switched them to the local system when KEY_SYSTEM is
                                // "%".
                                _datapoint.system_name = _component.system_name;
                                _datapoint.system_description = _component.system_description;
                                _datapoint.key_system = _component.key_system;
                                _datapoint.key_component = _component.key_component;
                                _datapoint.key_component_label = _component.key_component_label;

                                // The component's mark style is applied first, so it holds
                                // whenever the datapoint has no style of its own.
                                if (_cache != null)
                                {
                                    _datapoint.mark_excel_fill = _cache.Excel_Fill;
                                    _datapoint.mark_excel_stroke = _cache.Excel_Stroke;
                                    _datapoint.mark_fill = _cache.Fill;
                                    _datapoint.mark_stroke = _cache.Stroke;
                                    _datapoint.mark_style = _cache.Style;
                                };

                                // The datapoint's own mark is looked up for each datapoint and,
                                // when found, overrides the component's colours. Example:
                                // component style A found and datapoint style B found gives B's
                                // colours; if B is not found, A's colours stay.
                                var _cacheDp = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _datapoint.Mark);
                                if (_cacheDp != null)
                                {
                                    _datapoint.mark_excel_fill = _cacheDp.Excel_Fill;
                                    _datapoint.mark_excel_stroke = _cacheDp.Excel_Stroke;
                                    _datapoint.mark_fill = _cacheDp.Fill;
                                    _datapoint.mark_stroke = _cacheDp.Stroke;
                                    _datapoint.mark_style = _cacheDp.Style;
                                };

                                // All datapoints of all pages go into one flat list, in page,
                                // component and datapoint order.
                                _results.Add(_datapoint);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return _results;
        }

        private void MetroWindow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        /// <summary>
        /// Exports to a fresh copy of the empty template shipped in the application's Templates
        /// folder, then runs the export steps chosen in the QUAVOLIA dialog.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Project_Easy_QUAVOLIA_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Classes.ShareBRAVAVEX2025 _share = new Classes.ShareBRAVAVEX2025();

                // The dialog fills the options in _share, which are read after it closes.
                Window _quavolia = new Pops.Pop_QUAVOLIA(ref _share);
                _quavolia.ShowDialog();
                _quavolia.Close();

                // Returns without creating a file when none of these options is set. Backup, Clear
                // and Fastpicker are not part of this check, so choosing only those also returns
                // here, and the early return skips the Activate call and the cursor reset at the
                // end.
                if (_share.Parameters == false &&
                    _share.Keys == false &&
                    _share.Marks == false &&
                    _share.Dropdowns == false &&
                    _share.Sheets == false &&
                    _share.Dpcoms == false &&
                    _share.TextOrientations == false &&
                    _share.Project == false &&
                    _share.Vdi == "")
                { return; }

                // BaseDirectory is the application's folder, so the template is looked for beside
                // the program. The full file path is kept in TemplatePath, the same field the
                // template-picking handler uses as its dialog's start folder.
                string _templateDirectory = AppDomain.CurrentDomain.BaseDirectory;
                TemplatePath = System.IO.Path.Combine(_templateDirectory, "Templates\\empty.rrxp");

                // When the bundled template is missing, nothing is exported and no message is
                // shown.
                if (File.Exists(TemplatePath))
                {
                    var _path = G_ProjectCache.G.Path;
                    var _extension = System.IO.Path.GetExtension(TemplatePath);
                    // The target is named after the project folder. Example: project path
                    // D:\Work\Alpha gives D:\Work\Alpha\Alpha.rrxp.
                    var _pathFile = System.IO.Path.Combine(_path, new DirectoryInfo(G_ProjectCache.G.Path).Name + _extension);

                    // File.Copy without overwrite throws when the target exists, so an earlier
                    // export with that name is deleted first and its contents are lost.
                    if (File.Exists(_pathFile))
                    {
                        File.Delete(_pathFile);
                    }

                    File.Copy(TemplatePath, _pathFile);

                    // Exporting is a window field; it is replaced here and loaded from the new
                    // copy before any of the steps below run.
                    Exporting = new ExportingQUAVOLIA();

                    Exporting.DATABASE_PATH = _pathFile;
                    Exporting.Load();




                    // The steps run in this fixed order, with the backup ahead of every save step.
                    if (_share.Backup)
                    {
                        QUAVOLIA_Backup();
                    }

                    if (_share.Parameters)
                    {
                        QUAVOLIA_SaveParameters(true);
                    }

                    if (_share.Keys)
                    {
                        QUAVOLIA_SaveKeys();
                    }

                    if (_share.Marks)
                    {
                        QUAVOLIA_Marks();
                    }

                    if (_share.Dropdowns)
                    {
                        QUAVOLIA_Dropdown();
                    }

                    if (_share.Fastpicker)
                    {
                        QUAVOLIA_Fastpicker();
                    }

                    if (_share.Dpcoms)
                    {
                        QUAVOLIA_Dpcoms();
                    }

                    if (_share.Vdi != "")
                    {
                        QUAVOLIA_Vdi(_share.Vdi);
                    }

                    // The Project option drives three steps in turn: pages, then the tree, then
                    // component descriptions.
                    if (_share.Project)
                    {
                        QUAVOLIA_SavePages();
                    }
                    if (_share.Project)
                    {
                        QUAVOLIA_SaveTree();
                    }

                    if (_share.Project)
                    {
                        QUAVOLIA_ComponentsDescriptions();
                    }

                    if (_share.Sheets)
                    {
                        QUAVOLIA_SaveLayouts();
                    }

                    if (_share.TextOrientations)
                    {
                        QUAVOLIA_SavePostionsValues();
                    }

                    // QUAVOLIA_Clear and the project tree clear run only when Backup was also
                    // chosen; Clear alone does nothing.
                    if (_share.Clear && _share.Backup)
                    {
                        QUAVOLIA_Clear();
                        Docking_Projektbaum_ClearTree();
                    }

                    // The user is asked whether to open the result. Process.Start with
                    // UseShellExecute opens the file with the program Windows associates with its
                    // extension, and a Win32Exception, for example when no program is associated,
                    // is ignored.
                    if (StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Open"), if_languageConverter.ConvertInCode("LANG.IC.OpenFileQ"), StyleMessageBox.XMessageBoxType.ConfirmationWithYesNo) == MessageBoxResult.Yes)
                    {
                        try
                        {
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_pathFile) { UseShellExecute = true });
                        }
                        catch (System.ComponentModel.Win32Exception _noBrowser)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure resets the cursor and shows the full exception text.
                Mouse.OverrideCursor = null;
                StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), StyleMessageBox.XMessageBoxType.Error);
            }

            // Brings the main window back to the front after the dialogs.
            Activate();

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Same flow as the export from the bundled template, except that the user picks the
        /// template in a file dialog and may pick the target file itself.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Project_QUAVOLIA_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Classes.ShareBRAVAVEX2025 _share = new Classes.ShareBRAVAVEX2025();

                Window _quavolia = new Pops.Pop_QUAVOLIA(ref _share);
                _quavolia.ShowDialog();
                _quavolia.Close();

                if (_share.Parameters == false &&
                    _share.Keys == false &&
                    _share.Marks == false &&
                    _share.Dropdowns == false &&
                    _share.Sheets == false &&
                    _share.Dpcoms == false &&
                    _share.TextOrientations == false &&
                    _share.Project == false &&
                    _share.Vdi == "")
                { return; }

                // The dialog lists only .rrxp files; when TemplatePath is set, it opens there.
                System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
                openFileDialog1.InitialDirectory = "%USERPROFILE%\\Desktop";
                openFileDialog1.Filter = "Project (*.rrxp)|*.rrxp";
                openFileDialog1.Title = "Template";
                openFileDialog1.FilterIndex = 1;
                if(TemplatePath != null)
                {
                    openFileDialog1.InitialDirectory = TemplatePath;
                }

                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    var _path = G_ProjectCache.G.Path;
                    var _extension = System.IO.Path.GetExtension(openFileDialog1.FileName);
                    // TemplatePath becomes the folder of the chosen template, so the next dialog
                    // starts there.
                    TemplatePath = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
                    var _pathFile = System.IO.Path.Combine(_path, new DirectoryInfo(G_ProjectCache.G.Path).Name + _extension);
                    // GetFullPath normalizes both paths and the comparison ignores case, as
                    // Windows paths do. When the user picked the target file itself, it is neither
                    // deleted nor copied and the export goes into it directly.
                    var _sameFile = string.Equals(System.IO.Path.GetFullPath(openFileDialog1.FileName), System.IO.Path.GetFullPath(_pathFile), StringComparison.OrdinalIgnoreCase);

                    // Deleting the target when it is the chosen template would remove the only
                    // copy before the copy step.
                    if (File.Exists(_pathFile) && !_sameFile)
                    {
                        File.Delete(_pathFile);
                    }

                    if (!_sameFile) File.Copy(openFileDialog1.FileName, _pathFile);

                    // Exporting is replaced and loaded from the target before the steps below run.
                    Exporting = new ExportingQUAVOLIA();

                    Exporting.DATABASE_PATH = _pathFile;
                    Exporting.Load();




                    // The same step order as in the export from the bundled template.
                    if (_share.Backup)
                    {
                        QUAVOLIA_Backup();
                    }

                    if (_share.Parameters)
                    {
                        QUAVOLIA_SaveParameters(true);
                    }

                    if (_share.Keys)
                    {
                        QUAVOLIA_SaveKeys();
                    }

                    if (_share.Marks)
                    {
                        QUAVOLIA_Marks();
                    }

                    if (_share.Dropdowns)
                    {
                        QUAVOLIA_Dropdown();
                    }

                    if (_share.Fastpicker)
                    {
                        QUAVOLIA_Fastpicker();
                    }

                    if (_share.Dpcoms)
                    {
                        QUAVOLIA_Dpcoms();
                    }

                    if (_share.Vdi != "")
                    {
                        QUAVOLIA_Vdi(_share.Vdi);
                    }

                    if (_share.Project)
                    {
                        QUAVOLIA_SavePages();
                    }
                    if (_share.Project)
                    {
                        QUAVOLIA_SaveTree();
                    }

                    if (_share.Project)
                    {
                        QUAVOLIA_ComponentsDescriptions();
                    }

                    if (_share.Sheets)
                    {
                        QUAVOLIA_SaveLayouts();
                    }

                    if (_share.TextOrientations)
                    {
                        QUAVOLIA_SavePostionsValues();
                    }

                    // Clearing again needs both Clear and Backup.
                    if (_share.Clear && _share.Backup)
                    {
                        QUAVOLIA_Clear();
                        Docking_Projektbaum_ClearTree();
                    }

                    // Same open prompt; a missing file association is ignored.
                    if (StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Open"), if_languageConverter.ConvertInCode("LANG.IC.OpenFileQ"), StyleMessageBox.XMessageBoxType.ConfirmationWithYesNo) == MessageBoxResult.Yes)
                    {
                        try
                        {
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_pathFile) { UseShellExecute = true });
                        }
                        catch (System.ComponentModel.Win32Exception _noBrowser)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), StyleMessageBox.XMessageBoxType.Error);
            }

            Activate();

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Builds a library export: the user picks a folder, then an .rrxl template. The template
        /// is copied within its own folder and filled with parameters, a library tree built from
        /// the folder and component descriptions.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Library_QUAVOLIA_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cancelling either dialog ends the handler without writing anything.
                System.Windows.Forms.FolderBrowserDialog _folder = new System.Windows.Forms.FolderBrowserDialog();

                if (_folder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
                    openFileDialog1.InitialDirectory = "%USERPROFILE%\\Desktop";
                    openFileDialog1.Filter = "Library (*.rrxl)|*.rrxl";
                    openFileDialog1.Title = "Template";
                    openFileDialog1.FilterIndex = 1;
                    // RestoreDirectory puts the process's current directory back after the dialog
                    // closes.
                    openFileDialog1.RestoreDirectory = true;

                    if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        var _path = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
                        var _extension = System.IO.Path.GetExtension(openFileDialog1.FileName);
                        // The copy goes into the template's own folder, not the project folder.
                        // Choosing a template that already has the target name uses that file
                        // directly, without deleting or copying it.
                        var _pathFile = System.IO.Path.Combine(_path, new DirectoryInfo(G_ProjectCache.G.Path).Name + _extension);
                        var _sameFile = string.Equals(System.IO.Path.GetFullPath(openFileDialog1.FileName), System.IO.Path.GetFullPath(_pathFile), StringComparison.OrdinalIgnoreCase);

                        if (File.Exists(_pathFile) && !_sameFile)
                        {
                            File.Delete(_pathFile);
                        }

                        if (!_sameFile) File.Copy(openFileDialog1.FileName, _pathFile);

                        Exporting = new ExportingQUAVOLIA();

                        Exporting.DATABASE_PATH = _pathFile;
                        Exporting.Load();

                        // Parameters are saved with false here, where the project exports pass
                        // true.
                        QUAVOLIA_SaveParameters(false);


                        // Tree items are collected in memory by both calls below, which share one
                        // new GUID for the top folder.
                        List<SqlItem> _itemsTreeview = new List<SqlItem>();

                        Guid _guidMasterFolder = Guid.NewGuid();
                        QUAVOLIA_SaveLibraryTree(_guidMasterFolder, _itemsTreeview);
                        // The number 5 is passed through unchanged to QUAVOLIA_TemplateTree.
                        QUAVOLIA_TemplateTree(_folder.SelectedPath, 5, _guidMasterFolder, _itemsTreeview);


                        // Nothing is written to the database until both tree calls have built the
                        // whole list; then Delete and Insert are called, in that order, on the
                        // same path.
                        SqlService.Delete(Exporting.DATABASE_PATH);
                        SqlService.Insert(Exporting.DATABASE_PATH, _itemsTreeview);



                        // Component descriptions are written last, after the tree items are
                        // inserted.
                        QUAVOLIA_ComponentsDescriptions();
                    }
                }
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), StyleMessageBox.XMessageBoxType.Error);
            }

            Activate();

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Appends every descendant of ItemToSearch depth-first, each parent before its children;
        /// ItemToSearch itself is not added. Example: a root with children B (which has child C)
        /// and D gives B, C, D.
        /// </summary>
        private static void GetFlattedItems(List<SqlItem> ItemsToGet, SqlItem ItemToSearch)
        {
            foreach (var _item in ItemToSearch.SubItems)
            {
                ItemsToGet.Add(_item);
                // The recursion goes as deep as the tree and appends into the same list the caller
                // passed in.
                GetFlattedItems(ItemsToGet, _item);
            }
        }

        /// <summary>
        /// The same walk over SubElements, for SqlElement trees.
        /// </summary>
        private static void GetFlattedItems(List<SqlElement> ItemsToGet, SqlElement ItemToSearch)
        {
            foreach (var _item in ItemToSearch.SubElements)
            {
                ItemsToGet.Add(_item);
                GetFlattedItems(ItemsToGet, _item);
            }
        }

    }
}
