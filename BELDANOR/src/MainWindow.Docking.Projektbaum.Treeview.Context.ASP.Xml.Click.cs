/*
 * Exports the data of the selected ASP project node as one hierarchical XML file, then offers to
 * open it. The handler gets the node's model through GetDataExport and flattens all module IOs and
 * all component datapoints into two lookup lists. It asks for a target path and builds an ASP root
 * element. The root holds SYSTEM groups (components with their wires, datapoints, interfaces and
 * articles), followed by CPU groups (modules with their IOs, interfaces and articles). Datapoints
 * and IOs are matched on page, component and datapoint IDs, so each side carries a summary of its
 * partner. Any exception is shown in an error box, and the window is reactivated and the wait
 * cursor cleared on every path.
 */
using BELDANOR.Classes;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using System.Xml.Linq;
using File = System.IO.File;

namespace BELDANOR
{
    public partial class MainWindow
    {
        /// <summary>
        /// Context-menu click handler. All work runs inside one try, so a failure in data
        /// retrieval, XML building or file access ends in the error box and is not passed on to
        /// WPF.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_ASP_Xml_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // The pattern match filters and casts in one step. A null selection, a node of
                // another type, or a Function other than exactly "ASP" (case-sensitive) fails it,
                // and the handler then only reactivates the window and resets the cursor.
                if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject projektbaum_selecteditem && projektbaum_selecteditem.Function == "ASP")
                {
                    ExcelASP asp = new ExcelASP();

                    // GetDataExport supplies the complete model for the node. Only the returned
                    // object's moduls and components lists, plus its ASP-level key and R fields,
                    // are read below. A null list makes the foreach loops throw, which ends in the
                    // error box.
                    asp = GetDataExport(projektbaum_selecteditem);

                    // Flat list of every IO of every module, in module order and then IO order.
                    // Each datapoint element later searches it for its linked IO. If several IOs
                    // point at the same datapoint, FirstOrDefault picks the earliest one in this
                    // order.
                    List<ExcelModulIOs> ios = new List<ExcelModulIOs>();
                    foreach (var modul in asp.moduls)
                    {
                        foreach (var io in modul.IOs)
                        {
                            ios.Add(io);
                        }
                    }

                    // Flat list of all datapoints across all components, used for the reverse
                    // lookup from each IO element. Both lists are built before any grouping, so a
                    // datapoint in one system can be paired with an IO on any CPU.
                    List<ExcelDatapoint> datapoints = new List<ExcelDatapoint>();
                    foreach (var comp in asp.components)
                    {
                        foreach (var datapoint in comp.datapoints)
                        {
                            datapoints.Add(datapoint);
                        }
                    }

                    // This is the Windows Forms dialog, so its result is compared with
                    // System.Windows.Forms.DialogResult below rather than with a nullable bool.
                    // The braces that follow only group the property setup.
                    SaveFileDialog saveFileDialogXlsx = new SaveFileDialog();
                    {
                        saveFileDialogXlsx.Title = "Export";
                        // The suggested file name is Export_ followed by the ASP name. For
                        // example, an ASP named H01 is offered as Export_H01.
                        saveFileDialogXlsx.FileName = "Export_" + asp.KEY_ASP_NAME;
                        saveFileDialogXlsx.InitialDirectory = @"%USERPROFILE%\Desktop";
                        // Only one filter entry is defined, so FilterIndex 1 selects it.
                        // RestoreDirectory puts the process's current directory back after the
                        // dialog closes.
                        saveFileDialogXlsx.Filter = "Microsoft Excel-Arbeitsblatt (.xml)|*.xml";
                        saveFileDialogXlsx.FilterIndex = 1;
                        saveFileDialogXlsx.DefaultExt = ".xml";
                        saveFileDialogXlsx.RestoreDirectory = true;
                    }

                    // Cancelling skips the whole export. Control then falls through to Activate
                    // and the cursor reset at the end of the handler.
                    if (saveFileDialogXlsx.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The wait cursor stays in place through building, saving and the open
                        // prompt. It is cleared only by the last line of the handler, which runs
                        // on success and on error.
                        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                        // An existing file at the chosen path is deleted before anything is
                        // written. The dialog's default overwrite prompt has already let the user
                        // confirm replacing it.
                        if (File.Exists(saveFileDialogXlsx.FileName))
                        {
                            File.Delete(saveFileDialogXlsx.FileName);
                        }

                        // Root element of the document. Its attributes describe the ASP itself.
                        // The SYSTEM children are added first and the CPU children after them,
                        // because the two loops below run in that order.
                        XElement xRoot = new XElement("ASP");
                        // KeyValues is filled with the seven ASP-level key fields and passed to
                        // if_key.Create_ASPISP_Key. The result becomes the root's KEY_GENERATED
                        // attribute, next to the plain KEY taken from KEY_ASP.
                        var keyValue = new KeyValues();
                        keyValue.KEY_ASP_NAME = asp.KEY_ASP_NAME;
                        keyValue.KEY_ASP_DESCRIPTION = asp.KEY_ASP_DESCRIPTION;
                        keyValue.KEY_PROPERTY = asp.KEY_PROPERTY;
                        keyValue.KEY_BUILDING = asp.KEY_BUILDING;
                        keyValue.KEY_ASP = asp.KEY_ASP;
                        keyValue.KEY_CPU = asp.KEY_CPU;
                        keyValue.KEY_INSTALLATION = asp.KEY_INSTALLATION;

                        // Every attribute value in this method goes through the XAttribute
                        // constructor, which throws ArgumentNullException on a null value. A
                        // single null field anywhere in the model therefore aborts the export and
                        // reaches the error box before anything is saved.
                        xRoot.Add(new XAttribute("KEY", asp.KEY_ASP));
                        xRoot.Add(new XAttribute("KEY_GENERATED", if_key.Create_ASPISP_Key(keyValue)));
                        xRoot.Add(new XAttribute("NAME", asp.KEY_ASP_NAME));
                        xRoot.Add(new XAttribute("DESCRIPTION", asp.KEY_ASP_DESCRIPTION));
                        xRoot.Add(new XAttribute("PROPERTY", asp.KEY_PROPERTY));
                        xRoot.Add(new XAttribute("BUILDING", asp.KEY_BUILDING));
                        xRoot.Add(new XAttribute("CPU", asp.KEY_CPU));
                        xRoot.Add(new XAttribute("INSTALLATION", asp.KEY_INSTALLATION));
                        xRoot.Add(new XAttribute("STARTPOINT_WIRE", asp.StartpointWire));

                        // The numbered fields R1 to R19 are written under descriptive attribute
                        // names. The mapping exists only in these lines, so reordering them
                        // changes which field lands in which attribute.
                        xRoot.Add(new XAttribute("CREATOR", asp.R1));
                        xRoot.Add(new XAttribute("CLIENT", asp.R2));
                        xRoot.Add(new XAttribute("PROJECT", asp.R3));
                        xRoot.Add(new XAttribute("COMMISSION", asp.R4));
                        xRoot.Add(new XAttribute("NUMBER", asp.R5));
                        xRoot.Add(new XAttribute("NOTE", asp.R6));
                        xRoot.Add(new XAttribute("CREATOR_NAME", asp.R7));
                        xRoot.Add(new XAttribute("CREATOR_DATE", asp.R8));
                        xRoot.Add(new XAttribute("INSPECTOR_NAME", asp.R9));
                        xRoot.Add(new XAttribute("INSPECTOR_DATE", asp.R10));
                        xRoot.Add(new XAttribute("REVISION_1", asp.R11));
                        xRoot.Add(new XAttribute("REVISION_1_DATE", asp.R12));
                        xRoot.Add(new XAttribute("REVISION_1_NAME", asp.R13));
                        xRoot.Add(new XAttribute("REVISION_2", asp.R14));
                        xRoot.Add(new XAttribute("REVISION_2_DATE", asp.R15));
                        xRoot.Add(new XAttribute("REVISION_2_NAME", asp.R16));
                        xRoot.Add(new XAttribute("REVISION_3", asp.R17));
                        xRoot.Add(new XAttribute("REVISION_3_DATE", asp.R18));
                        xRoot.Add(new XAttribute("REVISION_3_NAME", asp.R19));

                        // Distinct system names in first-seen order, collected with a linear
                        // Contains check. For example, components named A, B, A give [A, B], which
                        // produces two SYSTEM elements in that order.
                        List<string> systems = new List<string>();
                        foreach (var comp in asp.components)
                        {
                            if (!systems.Contains(comp.keyValues.KEY_SYSTEM_NAME))
                            {
                                systems.Add(comp.keyValues.KEY_SYSTEM_NAME);
                            }
                        }

                        // Distinct CPU values of the modules, collected the same way. Each value
                        // becomes one CPU element after all SYSTEM elements.
                        List<string> cpus = new List<string>();
                        foreach (var mod in asp.moduls)
                        {
                            if (!cpus.Contains(mod.CPU))
                            {
                                cpus.Add(mod.CPU);
                            }
                        }

                        foreach (var system in systems)
                        {
                            // One SYSTEM element per distinct name. Components that share a name
                            // are gathered under it even when they are not adjacent in the
                            // components list.
                            XElement xRoot_2 = new XElement("SYSTEM");

                            var systtwo = new List<ExcelComponent>();
                            // Selects this system's components in their original order by ordinal
                            // string equality. Names differing only in case therefore form
                            // separate systems.
                            systtwo.AddRange(asp.components.Where(x => x.keyValues.KEY_SYSTEM_NAME == system).ToList());
                            if (systtwo.Count > 0)
                            {
                                // System-level attributes come from the first component of the
                                // group only. In the A, B, A example the first A component
                                // supplies them, and differing key values on the third component
                                // appear nowhere at system level.
                                xRoot_2.Add(new XAttribute("KEY", systtwo[0].keyValues.KEY_SYSTEM));
                                // if_key.Create_System_Key receives that first component's whole
                                // keyValues object and produces the system's generated key.
                                xRoot_2.Add(new XAttribute("KEY_GENERATED", if_key.Create_System_Key(systtwo[0].keyValues)));
                                xRoot_2.Add(new XAttribute("NAME", systtwo[0].keyValues.KEY_SYSTEM_NAME));
                                xRoot_2.Add(new XAttribute("DESCRIPTION", systtwo[0].keyValues.KEY_SYSTEM_DESCRIPTION));
                                xRoot_2.Add(new XAttribute("ASSEMBLY", systtwo[0].keyValues.KEY_ASSEMBLY));
                                xRoot_2.Add(new XAttribute("TYPE", systtwo[0].keyValues.KEY_TYP));
                                // TYPE is taken from KEY_TYP and OPTION from KEY_SYSTEM_TYP, so
                                // the attribute names do not mirror the field names.
                                xRoot_2.Add(new XAttribute("OPTION", systtwo[0].keyValues.KEY_SYSTEM_TYP));
                            }

                            foreach (var com in systtwo)
                            {
                                // Each component becomes a COMPONENT child of its system. Its
                                // KEY_GENERATED and LABEL_GENERATED values are read as already
                                // stored on the component object, not computed through if_key.
                                XElement xRoot_3 = new XElement("COMPONENT");
                                xRoot_3.Add(new XAttribute("ID", com.ComponentID));
                                xRoot_3.Add(new XAttribute("KEY", com.Key));
                                xRoot_3.Add(new XAttribute("COUNTER", com.Counter));
                                xRoot_3.Add(new XAttribute("KEY_GENERATED", com.key_component));
                                xRoot_3.Add(new XAttribute("LABEL_GENERATED", com.key_component_label));
                                xRoot_3.Add(new XAttribute("FUNCTION", com.Function));
                                xRoot_3.Add(new XAttribute("ENGRAVED", com.Engraved));
                                xRoot_3.Add(new XAttribute("INSTALLATION", com.Installation));
                                xRoot_3.Add(new XAttribute("FUNCTIONPLACE", com.FunctionPlace));
                                xRoot_3.Add(new XAttribute("TECHNICAL", com.TechnicalSpecification));
                                xRoot_3.Add(new XAttribute("SYMBOL", com.Symbol));
                                xRoot_3.Add(new XAttribute("LEVEL", com.Level));
                                xRoot_3.Add(new XAttribute("ROOM", com.Room));
                                xRoot_3.Add(new XAttribute("SEGMENT", com.Segment));
                                xRoot_3.Add(new XAttribute("MARK", com.Mark));
                                xRoot_3.Add(new XAttribute("BUS_DEVICE", com.BusDevice));
                                xRoot_3.Add(new XAttribute("BUS_ADDRESS", com.BusAddress));
                                // The component element is attached to the system before its
                                // children exist. XElement keeps the reference, so the wires,
                                // datapoints and other children added to xRoot_3 afterwards still
                                // appear in the saved file.
                                xRoot_2.Add(xRoot_3);

                                // Component children follow a fixed order: WIRE, then DATAPOINT,
                                // INTERFACE, ARTICLE and ADDITIONALARTICLE, each in list order.
                                foreach (var wire in com.wires)
                                {
                                    XElement xRoot_4 = new XElement("WIRE");
                                    xRoot_4.Add(new XAttribute("ID", wire.WireID));
                                    xRoot_4.Add(new XAttribute("KEY", wire.Key));
                                    xRoot_4.Add(new XAttribute("COUNTER", wire.Counter));
                                    xRoot_4.Add(new XAttribute("KEY_GENERATED", wire.key_wire));
                                    xRoot_4.Add(new XAttribute("FUNCTION", wire.Function));
                                    xRoot_4.Add(new XAttribute("TYPE", wire.Type));
                                    xRoot_4.Add(new XAttribute("GAUGE", wire.Gauge));
                                    xRoot_4.Add(new XAttribute("STARTPOINT", wire.Startpoint));
                                    // Booleans are converted to uppercase TRUE or FALSE by hand.
                                    // Passing the bool itself would make XAttribute write
                                    // lowercase true or false.
                                    xRoot_4.Add(new XAttribute("CONSUMER", wire.Consumer ? "TRUE" : "FALSE"));
                                    xRoot_4.Add(new XAttribute("VOLTAGE", wire.Voltage));
                                    xRoot_4.Add(new XAttribute("CURRENT", wire.Current));
                                    xRoot_4.Add(new XAttribute("POWER", wire.Power));
                                    xRoot_4.Add(new XAttribute("DISTANCE", wire.Distance));
                                    xRoot_4.Add(new XAttribute("MARK", wire.Mark));
                                    xRoot_4.Add(new XAttribute("CONNECTIONPOINTS", wire.ConnectionPoints));
                                    xRoot_4.Add(new XAttribute("NOTE", wire.Note));
                                    xRoot_4.Add(new XAttribute("COMMENT", wire.Comment));
                                    xRoot_3.Add(xRoot_4);
                                }

                                // Datapoint elements carry their own fields plus, when a linked IO
                                // exists, a summary of the module that IO belongs to.
                                foreach (var datapoint in com.datapoints)
                                {
                                    XElement xRoot_4 = new XElement("DATAPOINT");
                                    xRoot_4.Add(new XAttribute("ID", datapoint.DatapointID));
                                    xRoot_4.Add(new XAttribute("KEY", datapoint.Key));
                                    xRoot_4.Add(new XAttribute("COUNTER", datapoint.Counter));
                                    xRoot_4.Add(new XAttribute("KEY_GENERATED", datapoint.key_datapoint));
                                    xRoot_4.Add(new XAttribute("LABEL_GENERATED", datapoint.key_datapoint_label));
                                    xRoot_4.Add(new XAttribute("TYPE", datapoint.Type));
                                    xRoot_4.Add(new XAttribute("COMMUNICATION", datapoint.Communication));
                                    xRoot_4.Add(new XAttribute("FUNCTION", datapoint.Function));
                                    xRoot_4.Add(new XAttribute("FUNCTION_SHORT", datapoint.FunctionShort));
                                    xRoot_4.Add(new XAttribute("FUNCTION_LONG", datapoint.FunctionLong));
                                    xRoot_4.Add(new XAttribute("LVB", datapoint.LVB));
                                    xRoot_4.Add(new XAttribute("SIGNAL", datapoint.Signal));
                                    xRoot_4.Add(new XAttribute("FUNCTION_FL_SOURCE", datapoint.Function_Source));
                                    xRoot_4.Add(new XAttribute("FUNCTION_FL_NAME", datapoint.Function_Name));
                                    xRoot_4.Add(new XAttribute("FUNCTION_FL_NOTE", datapoint.Function_Note));
                                    xRoot_4.Add(new XAttribute("NOTE", datapoint.Note));
                                    xRoot_4.Add(new XAttribute("COMMENT", datapoint.Comment));
                                    xRoot_4.Add(new XAttribute("MARK", datapoint.Mark));
                                    // HIDDEN is written only here. The DATAPOINT_ copy on IO
                                    // elements further down leaves it out.
                                    xRoot_4.Add(new XAttribute("HIDDEN", datapoint.Hidden ? "TRUE" : "FALSE"));
                                    // Finds the IO linked to this datapoint by requiring all three
                                    // IDs to match. For example, a datapoint with PageID 2,
                                    // ComponentID 5 and DatapointID 7 pairs only with an IO whose
                                    // Link_PageID, Link_ComponentID and Link_DatapointID are 2, 5
                                    // and 7. The whole flattened IO list is scanned for each
                                    // datapoint.
                                    var io = ios.Where(x => x.Link_PageID == datapoint.PageID && x.Link_ComponentID == datapoint.ComponentID && x.Link_DatapointID == datapoint.DatapointID).FirstOrDefault();
                                    // Without a linked IO the five MODUL_ attributes are left out
                                    // entirely rather than written empty, so a reader must treat
                                    // them as optional.
                                    if (io != null)
                                    {
                                        xRoot_4.Add(new XAttribute("MODUL_CPU", io.Modul_Desc_CPU));
                                        xRoot_4.Add(new XAttribute("MODUL_KEY_GENERATED", io.Modul_Desc_KeyCounter));
                                        xRoot_4.Add(new XAttribute("MODUL_TYPE", io.Modul_Desc_Type));
                                        xRoot_4.Add(new XAttribute("MODUL_IO_NAME", io.Name));
                                        xRoot_4.Add(new XAttribute("MODUL_IO_DESCRIPTION", io.Description));
                                    }
                                    xRoot_3.Add(xRoot_4);
                                }

                                // Component interfaces are written with the same element name and
                                // attribute set as module interfaces, so one parser can handle
                                // both.
                                foreach (var inter in com.interfaces)
                                {
                                    XElement xRoot_4 = new XElement("INTERFACE");
                                    xRoot_4.Add(new XAttribute("ID", inter.InterfaceID));
                                    xRoot_4.Add(new XAttribute("KEY", inter.Key));
                                    xRoot_4.Add(new XAttribute("COUNTER", inter.Counter));
                                    xRoot_4.Add(new XAttribute("TYPE", inter.Type));
                                    xRoot_4.Add(new XAttribute("ALIAS", inter.Alias));
                                    xRoot_4.Add(new XAttribute("PROTOCOL", inter.Protocol));
                                    xRoot_4.Add(new XAttribute("ADDRESS", inter.Address));
                                    xRoot_4.Add(new XAttribute("HARDWAREADDRESS", inter.HardwareAddress));
                                    xRoot_4.Add(new XAttribute("GROUP", inter.Group));
                                    xRoot_4.Add(new XAttribute("TAG", inter.Tag));
                                    xRoot_4.Add(new XAttribute("PORTS", inter.Ports));
                                    xRoot_4.Add(new XAttribute("OPTIONS", inter.Options));
                                    xRoot_4.Add(new XAttribute("LOGIN", inter.Login));
                                    xRoot_4.Add(new XAttribute("MARK", inter.Mark));
                                    xRoot_4.Add(new XAttribute("NOTE", inter.Note));
                                    xRoot_4.Add(new XAttribute("COMMENT", inter.Comment));
                                    xRoot_3.Add(xRoot_4);
                                }

                                // ARTICLE and ADDITIONALARTICLE elements share the same
                                // attributes, filled from the harticles and zarticles lists
                                // respectively. Only the element name tells the two kinds apart.
                                foreach (var h_article in com.harticles)
                                {
                                    XElement xRoot_4 = new XElement("ARTICLE");
                                    xRoot_4.Add(new XAttribute("ID", h_article.ArticleID));
                                    xRoot_4.Add(new XAttribute("NAME", h_article.Name));
                                    xRoot_4.Add(new XAttribute("DESCRIPTION", h_article.Description));
                                    xRoot_4.Add(new XAttribute("GROUP", h_article.Group));
                                    xRoot_4.Add(new XAttribute("MANUFACTURER_LONG", h_article.Manufacturer_Long));
                                    xRoot_4.Add(new XAttribute("MANUFACTURER_SHORT", h_article.Manufacturer_Short));
                                    xRoot_4.Add(new XAttribute("SUPPLIER", h_article.Supplier));
                                    xRoot_4.Add(new XAttribute("EAN", h_article.EAN));
                                    xRoot_4.Add(new XAttribute("ORDERNUMBER", h_article.OrderNumber));
                                    xRoot_4.Add(new XAttribute("UNIT", h_article.Unit));
                                    xRoot_4.Add(new XAttribute("QUANTITY", h_article.Quantity));
                                    // ONSITE uses the same uppercase TRUE or FALSE conversion as
                                    // the other flags.
                                    xRoot_4.Add(new XAttribute("ONSITE", h_article.OnSite ? "TRUE" : "FALSE"));
                                    xRoot_4.Add(new XAttribute("TENDER_SHORT", h_article.Tender_Short));
                                    xRoot_4.Add(new XAttribute("TENDER_LONG", h_article.Tender_Long));
                                    xRoot_4.Add(new XAttribute("TENDER_GROUP", h_article.Tender_Group));
                                    xRoot_4.Add(new XAttribute("TENDER_TYPE", h_article.Tender_Type));
                                    xRoot_4.Add(new XAttribute("CREATOR", h_article.Creator));
                                    xRoot_4.Add(new XAttribute("CREATOR_DATE", h_article.CreatorDate));
                                    xRoot_4.Add(new XAttribute("MARK", h_article.Mark));
                                    xRoot_4.Add(new XAttribute("NOTE", h_article.Note));
                                    xRoot_4.Add(new XAttribute("COMMENT", h_article.Comment));


                                    xRoot_3.Add(xRoot_4);
                                }

                                foreach (var z_article in com.zarticles)
                                {
                                    XElement xRoot_4 = new XElement("ADDITIONALARTICLE");
                                    xRoot_4.Add(new XAttribute("ID", z_article.ArticleID));
                                    xRoot_4.Add(new XAttribute("NAME", z_article.Name));
                                    xRoot_4.Add(new XAttribute("DESCRIPTION", z_article.Description));
                                    xRoot_4.Add(new XAttribute("GROUP", z_article.Group));
                                    xRoot_4.Add(new XAttribute("MANUFACTURER_LONG", z_article.Manufacturer_Long));
                                    xRoot_4.Add(new XAttribute("MANUFACTURER_SHORT", z_article.Manufacturer_Short));
                                    xRoot_4.Add(new XAttribute("SUPPLIER", z_article.Supplier));
                                    xRoot_4.Add(new XAttribute("EAN", z_article.EAN));
                                    xRoot_4.Add(new XAttribute("ORDERNUMBER", z_article.OrderNumber));
                                    xRoot_4.Add(new XAttribute("UNIT", z_article.Unit));
                                    xRoot_4.Add(new XAttribute("QUANTITY", z_article.Quantity));
                                    xRoot_4.Add(new XAttribute("ONSITE", z_article.OnSite ? "TRUE" : "FALSE"));
                                    xRoot_4.Add(new XAttribute("TENDER_SHORT", z_article.Tender_Short));
                                    xRoot_4.Add(new XAttribute("TENDER_LONG", z_article.Tender_Long));
                                    xRoot_4.Add(new XAttribute("TENDER_GROUP", z_article.Tender_Group));
                                    xRoot_4.Add(new XAttribute("TENDER_TYPE", z_article.Tender_Type));
                                    xRoot_4.Add(new XAttribute("CREATOR", z_article.Creator));
                                    xRoot_4.Add(new XAttribute("CREATOR_DATE", z_article.CreatorDate));
                                    xRoot_4.Add(new XAttribute("MARK", z_article.Mark));
                                    xRoot_4.Add(new XAttribute("NOTE", z_article.Note));
                                    xRoot_4.Add(new XAttribute("COMMENT", z_article.Comment));


                                    xRoot_3.Add(xRoot_4);
                                }
                            }

                            // The SYSTEM element is appended to the root only after all its
                            // components and their children are complete.
                            xRoot.Add(xRoot_2);
                        }

                        foreach (var cpu in cpus)
                        {
                            // One CPU element per distinct CPU value. It holds every module with
                            // that value, in original module order.
                            XElement xRoot_2 = new XElement("CPU");

                            var cputwo = new List<ExcelModul>();
                            // Modules are grouped by exact string equality of CPU, in the same way
                            // as components by system name above.
                            cputwo.AddRange(asp.moduls.Where(x => x.CPU == cpu).ToList());

                            if (cputwo.Count > 0)
                            {
                                // NAME repeats the grouping value itself, which each contained
                                // MODUL element also carries in its CPU attribute.
                                xRoot_2.Add(new XAttribute("NAME", cputwo[0].CPU));
                            }

                            foreach (var modul in cputwo)
                            {
                                XElement xRoot_3 = new XElement("MODUL");
                                xRoot_3.Add(new XAttribute("ID", modul.ModulID));
                                xRoot_3.Add(new XAttribute("KEY", modul.Key));
                                xRoot_3.Add(new XAttribute("COUNTER", modul.Counter));
                                // The module's generated key is built inline from Key and Counter
                                // with the + operator. The ASP and system keys, by contrast, come
                                // from if_key.
                                xRoot_3.Add(new XAttribute("KEY_GENERATED", modul.Key + modul.Counter));
                                xRoot_3.Add(new XAttribute("CPU", modul.CPU));
                                xRoot_3.Add(new XAttribute("TYPE", modul.Type));
                                xRoot_2.Add(xRoot_3);

                                // IO elements perform the datapoint lookup in reverse. Each IO is
                                // written with its four signal flags, which are converted
                                // independently, so several can be TRUE at once.
                                foreach (var io in modul.IOs)
                                {
                                    XElement xRoot_4 = new XElement("IO");
                                    xRoot_4.Add(new XAttribute("ID", io.IoID));
                                    xRoot_4.Add(new XAttribute("NAME", io.Name));
                                    xRoot_4.Add(new XAttribute("DESCRIPTION", io.Description));
                                    xRoot_4.Add(new XAttribute("FILTER", io.Filter));
                                    xRoot_4.Add(new XAttribute("AI", io.AI ? "TRUE" : "FALSE"));
                                    xRoot_4.Add(new XAttribute("AO", io.AO ? "TRUE" : "FALSE"));
                                    xRoot_4.Add(new XAttribute("BI", io.BI ? "TRUE" : "FALSE"));
                                    xRoot_4.Add(new XAttribute("BO", io.BO ? "TRUE" : "FALSE"));
                                    // Looks up the datapoint this IO points at with the same
                                    // three-ID match, but searches the flattened datapoint list.
                                    // When a match is found, its fields are copied under
                                    // DATAPOINT_ prefixed names. When none is found, those
                                    // attributes are absent.
                                    var datapnt = datapoints.Where(x => x.PageID == io.Link_PageID && x.ComponentID == io.Link_ComponentID && x.DatapointID == io.Link_DatapointID).FirstOrDefault();
                                    if (datapnt != null)
                                    {
                                        xRoot_4.Add(new XAttribute("DATAPOINT_ID", datapnt.DatapointID));
                                        xRoot_4.Add(new XAttribute("DATAPOINT_KEY", datapnt.Key));
                                        xRoot_4.Add(new XAttribute("DATAPOINT_COUNTER", datapnt.Counter));
                                        xRoot_4.Add(new XAttribute("DATAPOINT_KEY_GENERATED", datapnt.key_datapoint));
                                        xRoot_4.Add(new XAttribute("DATAPOINT_LABEL_GENERATED", datapnt.key_datapoint_label));
                                        xRoot_4.Add(new XAttribute("DATAPOINT_TYPE", datapnt.Type));
                                        xRoot_4.Add(new XAttribute("DATAPOINT_COMMUNICATION", datapnt.Communication));
                                        xRoot_4.Add(new XAttribute("DATAPOINT_FUNCTION", datapnt.Function));
                                        xRoot_4.Add(new XAttribute("DATAPOINT_FUNCTION_SHORT", datapnt.FunctionShort));
                                        xRoot_4.Add(new XAttribute("DATAPOINT_FUNCTION_LONG", datapnt.FunctionLong));
                                        xRoot_4.Add(new XAttribute("DATAPOINT_LVB", datapnt.LVB));
                                        xRoot_4.Add(new XAttribute("DATAPOINT_SIGNAL", datapnt.Signal));
                                        xRoot_4.Add(new XAttribute("DATAPOINT_FUNCTION_FL_SOURCE", datapnt.Function_Source));
                                        xRoot_4.Add(new XAttribute("DATAPOINT_FUNCTION_FL_NAME", datapnt.Function_Name));
                                        xRoot_4.Add(new XAttribute("DATAPOINT_FUNCTION_FL_NOTE", datapnt.Function_Note));
                                        xRoot_4.Add(new XAttribute("DATAPOINT_NOTE", datapnt.Note));
                                        xRoot_4.Add(new XAttribute("DATAPOINT_COMMENT", datapnt.Comment));
                                        xRoot_4.Add(new XAttribute("DATAPOINT_MARK", datapnt.Mark));
                                    }
                                    xRoot_3.Add(xRoot_4);
                                }

                                // Module interfaces and articles repeat the element names and
                                // attributes used for components. A change to one attribute set
                                // should be mirrored in the other to keep the format consistent.
                                foreach (var inter in modul.interfaces)
                                {
                                    XElement xRoot_4 = new XElement("INTERFACE");
                                    xRoot_4.Add(new XAttribute("ID", inter.InterfaceID));
                                    xRoot_4.Add(new XAttribute("KEY", inter.Key));
                                    xRoot_4.Add(new XAttribute("COUNTER", inter.Counter));
                                    xRoot_4.Add(new XAttribute("TYPE", inter.Type));
                                    xRoot_4.Add(new XAttribute("ALIAS", inter.Alias));
                                    xRoot_4.Add(new XAttribute("PROTOCOL", inter.Protocol));
                                    xRoot_4.Add(new XAttribute("ADDRESS", inter.Address));
                                    xRoot_4.Add(new XAttribute("HARDWAREADDRESS", inter.HardwareAddress));
                                    xRoot_4.Add(new XAttribute("GROUP", inter.Group));
                                    xRoot_4.Add(new XAttribute("TAG", inter.Tag));
                                    xRoot_4.Add(new XAttribute("PORTS", inter.Ports));
                                    xRoot_4.Add(new XAttribute("OPTIONS", inter.Options));
                                    xRoot_4.Add(new XAttribute("LOGIN", inter.Login));
                                    xRoot_4.Add(new XAttribute("MARK", inter.Mark));
                                    xRoot_4.Add(new XAttribute("NOTE", inter.Note));
                                    xRoot_4.Add(new XAttribute("COMMENT", inter.Comment));
                                    xRoot_3.Add(xRoot_4);
                                }

                                foreach (var h_article in modul.harticles)
                                {
                                    XElement xRoot_4 = new XElement("ARTICLE");
                                    xRoot_4.Add(new XAttribute("ID", h_article.ArticleID));
                                    xRoot_4.Add(new XAttribute("NAME", h_article.Name));
                                    xRoot_4.Add(new XAttribute("DESCRIPTION", h_article.Description));
                                    xRoot_4.Add(new XAttribute("GROUP", h_article.Group));
                                    xRoot_4.Add(new XAttribute("MANUFACTURER_LONG", h_article.Manufacturer_Long));
                                    xRoot_4.Add(new XAttribute("MANUFACTURER_SHORT", h_article.Manufacturer_Short));
                                    xRoot_4.Add(new XAttribute("SUPPLIER", h_article.Supplier));
                                    xRoot_4.Add(new XAttribute("EAN", h_article.EAN));
                                    xRoot_4.Add(new XAttribute("ORDERNUMBER", h_article.OrderNumber));
                                    xRoot_4.Add(new XAttribute("UNIT", h_article.Unit));
                                    xRoot_4.Add(new XAttribute("QUANTITY", h_article.Quantity));
                                    xRoot_4.Add(new XAttribute("ONSITE", h_article.OnSite ? "TRUE" : "FALSE"));
                                    xRoot_4.Add(new XAttribute("TENDER_SHORT", h_article.Tender_Short));
                                    xRoot_4.Add(new XAttribute("TENDER_LONG", h_article.Tender_Long));
                                    xRoot_4.Add(new XAttribute("TENDER_GROUP", h_article.Tender_Group));
                                    xRoot_4.Add(new XAttribute("TENDER_TYPE", h_article.Tender_Type));
                                    xRoot_4.Add(new XAttribute("CREATOR", h_article.Creator));
                                    xRoot_4.Add(new XAttribute("CREATOR_DATE", h_article.CreatorDate));
                                    xRoot_4.Add(new XAttribute("MARK", h_article.Mark));
                                    xRoot_4.Add(new XAttribute("NOTE", h_article.Note));
                                    xRoot_4.Add(new XAttribute("COMMENT", h_article.Comment));
                                    xRoot_3.Add(xRoot_4);
                                }

                                foreach (var z_article in modul.zarticles)
                                {
                                    XElement xRoot_4 = new XElement("ADDITIONALARTICLE");
                                    xRoot_4.Add(new XAttribute("ID", z_article.ArticleID));
                                    xRoot_4.Add(new XAttribute("NAME", z_article.Name));
                                    xRoot_4.Add(new XAttribute("DESCRIPTION", z_article.Description));
                                    xRoot_4.Add(new XAttribute("GROUP", z_article.Group));
                                    xRoot_4.Add(new XAttribute("MANUFACTURER_LONG", z_article.Manufacturer_Long));
                                    xRoot_4.Add(new XAttribute("MANUFACTURER_SHORT", z_article.Manufacturer_Short));
                                    xRoot_4.Add(new XAttribute("SUPPLIER", z_article.Supplier));
                                    xRoot_4.Add(new XAttribute("EAN", z_article.EAN));
                                    xRoot_4.Add(new XAttribute("ORDERNUMBER", z_article.OrderNumber));
                                    xRoot_4.Add(new XAttribute("UNIT", z_article.Unit));
                                    xRoot_4.Add(new XAttribute("QUANTITY", z_article.Quantity));
                                    xRoot_4.Add(new XAttribute("ONSITE", z_article.OnSite ? "TRUE" : "FALSE"));
                                    xRoot_4.Add(new XAttribute("TENDER_SHORT", z_article.Tender_Short));
                                    xRoot_4.Add(new XAttribute("TENDER_LONG", z_article.Tender_Long));
                                    xRoot_4.Add(new XAttribute("TENDER_GROUP", z_article.Tender_Group));
                                    xRoot_4.Add(new XAttribute("TENDER_TYPE", z_article.Tender_Type));
                                    xRoot_4.Add(new XAttribute("CREATOR", z_article.Creator));
                                    xRoot_4.Add(new XAttribute("CREATOR_DATE", z_article.CreatorDate));
                                    xRoot_4.Add(new XAttribute("MARK", z_article.Mark));
                                    xRoot_4.Add(new XAttribute("NOTE", z_article.Note));
                                    xRoot_4.Add(new XAttribute("COMMENT", z_article.Comment));
                                    xRoot_3.Add(xRoot_4);
                                }
                            }

                            // CPU elements land after every SYSTEM element because this loop runs
                            // second.
                            xRoot.Add(xRoot_2);
                        }

                        // The tree is written to the chosen path in one step. A write failure
                        // here, such as a locked folder or a missing permission, goes to the outer
                        // catch.
                        xRoot.Save(saveFileDialogXlsx.FileName);

                        // Prompt title and text come from language keys resolved by
                        // if_languageConverter. Only a Yes answer leads to opening the file.
                        if (StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Open"), if_languageConverter.ConvertInCode("LANG.IC.OpenFileQ"), StyleMessageBox.XMessageBoxType.ConfirmationWithYesNo) == System.Windows.MessageBoxResult.Yes)
                        {
                            try
                            {
                                // UseShellExecute lets the shell open the file with the program
                                // associated with its extension. Without it, Process.Start would
                                // try to run the file as an executable.
                                var sInfo = new ProcessStartInfo(saveFileDialogXlsx.FileName)
                                {
                                    UseShellExecute = true,
                                };
                                // A Win32Exception, raised for example when no program is
                                // associated, is swallowed. The saved file stays in place and no
                                // error box is shown.
                                Process.Start(sInfo);
                            }
                            catch (Win32Exception)
                            {
                            }

                        }
                        // Forces a full garbage collection. This runs only after a completed save,
                        // not on cancel or error.
                        System.GC.Collect();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Shows the exception's full ToString text, which includes type, message and stack
                // trace, under a localized error title.
                StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), $"{ex}", StyleMessageBox.XMessageBoxType.Error);
            }

            // Reached on every path, including a wrong selection, cancel and error. The window
            // regains focus, and the bool returned by Activate is discarded.
            _ = Activate();
            // Setting OverrideCursor to null restores normal cursor handling. This is also done
            // when the wait cursor was never set, such as after cancelling.
            System.Windows.Input.Mouse.OverrideCursor = null;
        }
    }
}
