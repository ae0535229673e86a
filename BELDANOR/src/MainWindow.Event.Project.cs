/*
 * Handles the project tree's context-menu command that exports one selected project node to an XML
 * file. The user picks a target path, GetDataExport turns each child ASP node into export data,
 * and the whole document is built in memory with LINQ to XML. Under each ASP, components are
 * grouped by system name into SYSTEM elements and modules are grouped by CPU into CPU elements.
 * Datapoints and module IOs of the same ASP are linked in both directions by matching page,
 * component and datapoint IDs. The tree is written to disk in one step at the end, the user may
 * then open the file, and any exception is shown in an error box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.IO;
using System.Xml.Linq;
using MahApps.Metro.Controls.Dialogs;
using System.ComponentModel;
using System.Printing;
using System.Net.Mail;
using System.Windows.Threading;
using System.Windows.Shell;
using AvalonDock.Layout;
using MahApps.Metro.Controls;
using System.Windows.Media.Media3D;
using BELDANOR.Classes;

namespace BELDANOR
{
    public partial class MainWindow : MetroWindow, BELDANOR.DragDrop.IDropTarget
    {
        /// <summary>
        /// Click handler for the project export entry. The resulting file has PROJECT as its root,
        /// then ASP, then SYSTEM &gt; COMPONENT &gt; (WIRE, DATAPOINT, INTERFACE, ARTICLE,
        /// ADDITIONALARTICLE) and CPU &gt; MODUL &gt; (IO, INTERFACE, ARTICLE, ADDITIONALARTICLE).
        /// Every step sits inside one try block, so a failure at any depth stops the whole export
        /// and only reaches the error box. The window is reactivated and the cursor reset
        /// afterwards on every path.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Project_Xml_Click(object sender, RoutedEventArgs e)
        {
            // The outer catch covers the dialog, data gathering, tree building and saving alike. A
            // fault at any of these stages shows the exception text instead of saving a partial
            // file.
            try
            {
                // The export only runs on a TreeNodeProject whose Function is "Project". Any other
                // selection, including none, skips straight to the window activation and cursor
                // reset at the end.
                TreeNodeProject selectedItem = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
                if (selectedItem != null && selectedItem.Function == "Project")
                {
                    // This is the WinForms save dialog, not the WPF one, so its result is compared
                    // with System.Windows.Forms.DialogResult.OK below.
                    System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                    saveFileDialog.Title = "Export";
                    // The suggested file name is the project node's name with an "Export_" prefix,
                    // for example "Export_Hall2" for a node named Hall2. The extension is added
                    // through DefaultExt.
                    saveFileDialog.FileName = "Export_" + selectedItem.Name;
                    saveFileDialog.InitialDirectory = "%USERPROFILE%\\Desktop";
                    // The filter has a single entry, so FilterIndex 1 selects it. DefaultExt adds
                    // ".xml" when the user types a name without an extension.
                    saveFileDialog.Filter = "XML-Datei (.xml)|*.xml";
                    saveFileDialog.FilterIndex = 1;
                    saveFileDialog.DefaultExt = ".xml";
                    // RestoreDirectory makes the dialog put the process's current directory back
                    // after it closes, so later relative paths are not resolved against the chosen
                    // folder.
                    saveFileDialog.RestoreDirectory = true;

                    // Everything after this line runs only on OK. On Cancel the method falls
                    // through to the final Activate and cursor reset with nothing written.
                    if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The wait cursor stays in place until the very last line of the method,
                        // which clears it on the success, cancel and error paths.
                        Mouse.OverrideCursor = Cursors.Wait;
                        // An existing file at the chosen path is removed before any data is
                        // gathered. If the export then fails, no file is left at that path,
                        // because Save only runs once the full tree is built.
                        if (System.IO.File.Exists(saveFileDialog.FileName))
                        {
                            System.IO.File.Delete(saveFileDialog.FileName);
                        }

                        // Only direct children of the project node whose Function is "ASP" are
                        // exported. Other children, and any deeper nodes, are passed over here.
                        List<ExcelASP> list_asp = new List<ExcelASP>();
                        foreach (TreeNodeProject child_asp in selectedItem.Children)
                        {
                            if (child_asp.Function == "ASP")
                            {
                                // GetDataExport produces one ExcelASP per ASP node. Its modules,
                                // components and their nested lists feed all the XML built below.
                                list_asp.Add(GetDataExport(child_asp));
                            }
                        }

                        // Root element of the file. It carries only the project name; each ASP is
                        // added as a child at the end of its own loop pass.
                        XElement xml_project = new XElement("PROJECT");
                        xml_project.Add(new XAttribute("NAME", selectedItem.Name));
                        foreach (ExcelASP asp in list_asp)
                        {
                            // Flattens the IOs of all modules of this ASP into one list.
                            // Datapoints look up their linked IO in it, so a link to an IO in
                            // another ASP is never found.
                            List<ExcelModulIOs> list_ios = new List<ExcelModulIOs>();
                            foreach (var modul in asp.moduls)
                            {
                                foreach (var item in modul.IOs)
                                {
                                    list_ios.Add(item);
                                }
                            }

                            // Flattens the datapoints of all components of this ASP. Each module
                            // IO uses this list for the reverse lookup of its linked datapoint.
                            List<ExcelDatapoint> list_datapoint = new List<ExcelDatapoint>();
                            foreach (var component in asp.components)
                            {
                                foreach (var item in component.datapoints)
                                {
                                    list_datapoint.Add(item);
                                }
                            }

                            XElement xml_asp = new XElement("ASP");
                            // A fresh KeyValues filled only with the ASP-level key fields is
                            // handed to if_key.Create_ASPISP_Key. Its return value becomes
                            // KEY_GENERATED, next to the raw KEY_ASP written as KEY.
                            KeyValues keyValues = new KeyValues();

                            keyValues.KEY_ASP_NAME = asp.KEY_ASP_NAME;
                            keyValues.KEY_ASP_DESCRIPTION = asp.KEY_ASP_DESCRIPTION;
                            keyValues.KEY_PROPERTY = asp.KEY_PROPERTY;
                            keyValues.KEY_BUILDING = asp.KEY_BUILDING;
                            keyValues.KEY_ASP = asp.KEY_ASP;
                            keyValues.KEY_CPU = asp.KEY_CPU;
                            keyValues.KEY_INSTALLATION = asp.KEY_INSTALLATION;

                            // The XAttribute constructor throws ArgumentNullException on a null
                            // value. A null in any exported property therefore aborts the whole
                            // export into the error box instead of leaving the attribute out.
                            xml_asp.Add(new XAttribute("KEY", asp.KEY_ASP));
                            xml_asp.Add(new XAttribute("KEY_GENERATED", if_key.Create_ASPISP_Key(keyValues)));
                            xml_asp.Add(new XAttribute("NAME", asp.KEY_ASP_NAME));
                            xml_asp.Add(new XAttribute("DESCRIPTION", asp.KEY_ASP_DESCRIPTION));
                            xml_asp.Add(new XAttribute("PROPERTY", asp.KEY_PROPERTY));
                            xml_asp.Add(new XAttribute("BUILDING", asp.KEY_BUILDING));
                            xml_asp.Add(new XAttribute("CPU", asp.KEY_CPU));
                            xml_asp.Add(new XAttribute("INSTALLATION", asp.KEY_INSTALLATION));
                            xml_asp.Add(new XAttribute("STARTPOINT_WIRE", asp.StartpointWire));
                            // R1 to R19 map by position onto the named attributes CREATOR through
                            // REVISION_3_NAME. Swapping two R fields here changes what the file
                            // says without any error.
                            xml_asp.Add(new XAttribute("CREATOR", asp.R1));
                            xml_asp.Add(new XAttribute("CLIENT", asp.R2));
                            xml_asp.Add(new XAttribute("PROJECT", asp.R3));
                            xml_asp.Add(new XAttribute("COMMISSION", asp.R4));
                            xml_asp.Add(new XAttribute("NUMBER", asp.R5));
                            xml_asp.Add(new XAttribute("NOTE", asp.R6));
                            xml_asp.Add(new XAttribute("CREATOR_NAME", asp.R7));
                            xml_asp.Add(new XAttribute("CREATOR_DATE", asp.R8));
                            xml_asp.Add(new XAttribute("INSPECTOR_NAME", asp.R9));
                            xml_asp.Add(new XAttribute("INSPECTOR_DATE", asp.R10));
                            xml_asp.Add(new XAttribute("REVISION_1", asp.R11));
                            xml_asp.Add(new XAttribute("REVISION_1_DATE", asp.R12));
                            xml_asp.Add(new XAttribute("REVISION_1_NAME", asp.R13));
                            xml_asp.Add(new XAttribute("REVISION_2", asp.R14));
                            xml_asp.Add(new XAttribute("REVISION_2_DATE", asp.R15));
                            xml_asp.Add(new XAttribute("REVISION_2_NAME", asp.R16));
                            xml_asp.Add(new XAttribute("REVISION_3", asp.R17));
                            xml_asp.Add(new XAttribute("REVISION_3_DATE", asp.R18));
                            xml_asp.Add(new XAttribute("REVISION_3_NAME", asp.R19));

                            // Collects the distinct system names in first-seen order. For
                            // components with systems A, B, A this gives [A, B], which later
                            // yields one SYSTEM element for A followed by one for B. The lookup
                            // uses List.Contains, a linear scan.
                            List<string> systems = new List<string>();
                            foreach (var component in asp.components)
                            {
                                if (!systems.Contains(component.keyValues.KEY_SYSTEM_NAME))
                                {
                                    systems.Add(component.keyValues.KEY_SYSTEM_NAME);
                                }
                            }
                            // Distinct CPU names of the modules, also in first-seen order. Each
                            // one becomes one CPU element after all SYSTEM elements of this ASP.
                            List<string> cpus = new List<string>();
                            foreach (var modul in asp.moduls)
                            {
                                if (!cpus.Contains(modul.CPU))
                                {
                                    cpus.Add(modul.CPU);
                                }
                            }

                            foreach (var system in systems)
                            {
                                XElement xml_system = new XElement("SYSTEM");

                                List<ExcelComponent> SelectedComponent = new List<ExcelComponent>();
                                // All components of this ASP whose system name equals the current
                                // one, kept in their original order. Since every name in systems
                                // came from some component, each group holds at least one entry.
                                SelectedComponent.AddRange(asp.components.Where(x => x.keyValues.KEY_SYSTEM_NAME == system).ToList());

                                if (SelectedComponent.Count > 0)
                                {
                                    // The system-level attributes all come from the first
                                    // component of the group. The other components in the group
                                    // are not compared, so differing system keys among them are
                                    // not written.
                                    xml_system.Add(new XAttribute("KEY", SelectedComponent[0].keyValues.KEY_SYSTEM));
                                    // The generated system key is built by
                                    // if_key.Create_System_Key from the first component's full
                                    // KeyValues, in contrast to the component's own generated key,
                                    // which is read ready-made below.
                                    xml_system.Add(new XAttribute("KEY_GENERATED", if_key.Create_System_Key(SelectedComponent[0].keyValues)));
                                    xml_system.Add(new XAttribute("NAME", SelectedComponent[0].keyValues.KEY_SYSTEM_NAME));
                                    xml_system.Add(new XAttribute("DESCRIPTION", SelectedComponent[0].keyValues.KEY_SYSTEM_DESCRIPTION));
                                    xml_system.Add(new XAttribute("ASSEMBLY", SelectedComponent[0].keyValues.KEY_ASSEMBLY));
                                    xml_system.Add(new XAttribute("TYPE", SelectedComponent[0].keyValues.KEY_TYP));
                                    xml_system.Add(new XAttribute("OPTION", SelectedComponent[0].keyValues.KEY_SYSTEM_TYP));
                                }

                                foreach (var component in SelectedComponent)
                                {
                                    // Components carry their generated key and label as ready-made
                                    // fields, key_component and key_component_label, rather than
                                    // having them computed during export.
                                    XElement xml_component = new XElement("COMPONENT");
                                    xml_component.Add(new XAttribute("ID", component.ComponentID));
                                    xml_component.Add(new XAttribute("KEY", component.Key));
                                    xml_component.Add(new XAttribute("COUNTER", component.Counter));
                                    xml_component.Add(new XAttribute("KEY_GENERATED", component.key_component));
                                    xml_component.Add(new XAttribute("LABEL_GENERATED", component.key_component_label));
                                    xml_component.Add(new XAttribute("FUNCTION", component.Function));
                                    xml_component.Add(new XAttribute("ENGRAVED", component.Engraved));
                                    xml_component.Add(new XAttribute("INSTALLATION", component.Installation));
                                    xml_component.Add(new XAttribute("FUNCTIONPLACE", component.FunctionPlace));
                                    xml_component.Add(new XAttribute("TECHNICAL", component.TechnicalSpecification));
                                    xml_component.Add(new XAttribute("SYMBOL", component.Symbol));
                                    xml_component.Add(new XAttribute("LEVEL", component.Level));
                                    xml_component.Add(new XAttribute("ROOM", component.Room));
                                    xml_component.Add(new XAttribute("SEGMENT", component.Segment));
                                    xml_component.Add(new XAttribute("MARK", component.Mark));
                                    xml_component.Add(new XAttribute("BUS_DEVICE", component.BusDevice));
                                    xml_component.Add(new XAttribute("BUS_ADDRESS", component.BusAddress));

                                    // The component is attached to its SYSTEM element before its
                                    // children are added. Because it has no parent yet, LINQ to
                                    // XML attaches this same instance instead of a copy, so the
                                    // WIRE, DATAPOINT and other children added afterwards still
                                    // appear in the file.
                                    xml_system.Add(xml_component);

                                    // Children of a COMPONENT are written in a fixed order: all
                                    // wires, then datapoints, interfaces, main articles and
                                    // additional articles.
                                    foreach (var wire in component.wires)
                                    {
                                        XElement xml_wire = new XElement("WIRE");
                                        xml_wire.Add(new XAttribute("ID", wire.WireID));
                                        xml_wire.Add(new XAttribute("KEY", wire.Key));
                                        xml_wire.Add(new XAttribute("COUNTER", wire.Counter));
                                        xml_wire.Add(new XAttribute("KEY_GENERATED", wire.key_wire));
                                        xml_wire.Add(new XAttribute("FUNCTION", wire.Function));
                                        xml_wire.Add(new XAttribute("TYPE", wire.Type));
                                        xml_wire.Add(new XAttribute("GAUGE", wire.Gauge));
                                        xml_wire.Add(new XAttribute("STARTPOINT", wire.Startpoint));
                                        // Booleans are written explicitly as "TRUE" or "FALSE".
                                        // Passing the bool directly would make XAttribute write
                                        // lowercase "true" or "false".
                                        xml_wire.Add(new XAttribute("CONSUMER", wire.Consumer ? "TRUE" : "FALSE"));
                                        xml_wire.Add(new XAttribute("VOLTAGE", wire.Voltage));
                                        xml_wire.Add(new XAttribute("CURRENT", wire.Current));
                                        xml_wire.Add(new XAttribute("POWER", wire.Power));
                                        xml_wire.Add(new XAttribute("DISTANCE", wire.Distance));
                                        xml_wire.Add(new XAttribute("MARK", wire.Mark));
                                        xml_wire.Add(new XAttribute("CONNECTIONPOINTS", wire.ConnectionPoints));
                                        xml_wire.Add(new XAttribute("NOTE", wire.Note));
                                        xml_wire.Add(new XAttribute("COMMENT", wire.Comment));

                                        xml_component.Add(xml_wire);
                                    }

                                    // Each datapoint writes its own fields. If a module IO of the
                                    // same ASP links to it, a few fields of that IO and its module
                                    // are added as well.
                                    foreach (var datapoint in component.datapoints)
                                    {
                                        XElement xml_datapoint = new XElement("DATAPOINT");
                                        xml_datapoint.Add(new XAttribute("ID", datapoint.DatapointID));
                                        xml_datapoint.Add(new XAttribute("KEY", datapoint.Key));
                                        xml_datapoint.Add(new XAttribute("COUNTER", datapoint.Counter));
                                        xml_datapoint.Add(new XAttribute("KEY_GENERATED", datapoint.key_datapoint));
                                        xml_datapoint.Add(new XAttribute("LABEL_GENERATED", datapoint.key_datapoint_label));
                                        xml_datapoint.Add(new XAttribute("TYPE", datapoint.Type));
                                        xml_datapoint.Add(new XAttribute("COMMUNICATION", datapoint.Communication));
                                        xml_datapoint.Add(new XAttribute("FUNCTION", datapoint.Function));
                                        xml_datapoint.Add(new XAttribute("FUNCTION_SHORT", datapoint.FunctionShort));
                                        xml_datapoint.Add(new XAttribute("FUNCTION_LONG", datapoint.FunctionLong));
                                        xml_datapoint.Add(new XAttribute("LVB", datapoint.LVB));
                                        xml_datapoint.Add(new XAttribute("SIGNAL", datapoint.Signal));
                                        xml_datapoint.Add(new XAttribute("FUNCTION_FL_SOURCE", datapoint.Function_Source));
                                        xml_datapoint.Add(new XAttribute("FUNCTION_FL_NAME", datapoint.Function_Name));
                                        xml_datapoint.Add(new XAttribute("FUNCTION_FL_NOTE", datapoint.Function_Note));
                                        xml_datapoint.Add(new XAttribute("NOTE", datapoint.Note));
                                        xml_datapoint.Add(new XAttribute("COMMENT", datapoint.Comment));
                                        xml_datapoint.Add(new XAttribute("MARK", datapoint.Mark));
                                        // HIDDEN is exported only on the datapoint under its
                                        // component. The copy of datapoint fields written on a
                                        // module IO further down leaves it out.
                                        xml_datapoint.Add(new XAttribute("HIDDEN", datapoint.Hidden ? "TRUE" : "FALSE"));
                                        // Finds the IO whose link triple (page, component,
                                        // datapoint ID) equals this datapoint's. For example, a
                                        // datapoint with PageID 3, ComponentID 7 and DatapointID
                                        // 12 matches only an IO with links 3, 7 and 12. Only the
                                        // first match is used, and when none exists the MODUL_
                                        // attributes are simply left out.
                                        ExcelModulIOs modulIOs = list_ios.Where(x => x.Link_PageID == datapoint.PageID && x.Link_ComponentID == datapoint.ComponentID && x.Link_DatapointID == datapoint.DatapointID).FirstOrDefault();
                                        if (modulIOs != null)
                                        {
                                            xml_datapoint.Add(new XAttribute("MODUL_CPU", modulIOs.Modul_Desc_CPU));
                                            // The module's generated key comes from the IO's
                                            // Modul_Desc_KeyCounter, a copy held on the IO. The
                                            // MODUL element below builds its own KEY_GENERATED
                                            // from Key and Counter instead.
                                            xml_datapoint.Add(new XAttribute("MODUL_KEY_GENERATED", modulIOs.Modul_Desc_KeyCounter));
                                            xml_datapoint.Add(new XAttribute("MODUL_TYPE", modulIOs.Modul_Desc_Type));
                                            xml_datapoint.Add(new XAttribute("MODUL_IO_NAME", modulIOs.Name));
                                            xml_datapoint.Add(new XAttribute("MODUL_IO_DESCRIPTION", modulIOs.Description));
                                        }

                                        xml_component.Add(xml_datapoint);
                                    }

                                    // Interfaces of a component and of a module are written with
                                    // the same INTERFACE layout. A change to one block usually
                                    // needs the same change in the other.
                                    foreach (var i in component.interfaces)
                                    {
                                        XElement xml_interface = new XElement("INTERFACE");
                                        xml_interface.Add(new XAttribute("ID", i.InterfaceID));
                                        xml_interface.Add(new XAttribute("KEY", i.Key));
                                        xml_interface.Add(new XAttribute("COUNTER", i.Counter));
                                        xml_interface.Add(new XAttribute("TYPE", i.Type));
                                        xml_interface.Add(new XAttribute("ALIAS", i.Alias));
                                        xml_interface.Add(new XAttribute("PROTOCOL", i.Protocol));
                                        xml_interface.Add(new XAttribute("ADDRESS", i.Address));
                                        xml_interface.Add(new XAttribute("HARDWAREADDRESS", i.HardwareAddress));
                                        xml_interface.Add(new XAttribute("GROUP", i.Group));
                                        xml_interface.Add(new XAttribute("TAG", i.Tag));
                                        xml_interface.Add(new XAttribute("PORTS", i.Ports));
                                        xml_interface.Add(new XAttribute("OPTIONS", i.Options));
                                        xml_interface.Add(new XAttribute("LOGIN", i.Login));
                                        xml_interface.Add(new XAttribute("MARK", i.Mark));
                                        xml_interface.Add(new XAttribute("NOTE", i.Note));
                                        xml_interface.Add(new XAttribute("COMMENT", i.Comment));
                                        xml_component.Add(xml_interface);
                                    }

                                    // Entries in harticles become ARTICLE elements and those in
                                    // zarticles become ADDITIONALARTICLE elements. Both use an
                                    // identical attribute set, repeated again for modules below.
                                    foreach (var a in component.harticles)
                                    {
                                        XElement xml_article = new XElement("ARTICLE");
                                        xml_article.Add(new XAttribute("ID", a.ArticleID));
                                        xml_article.Add(new XAttribute("NAME", a.Name));
                                        xml_article.Add(new XAttribute("DESCRIPTION", a.Description));
                                        xml_article.Add(new XAttribute("GROUP", a.Group));
                                        xml_article.Add(new XAttribute("MANUFACTURER_LONG", a.Manufacturer_Long));
                                        xml_article.Add(new XAttribute("MANUFACTURER_SHORT", a.Manufacturer_Short));
                                        xml_article.Add(new XAttribute("SUPPLIER", a.Supplier));
                                        xml_article.Add(new XAttribute("EAN", a.EAN));
                                        xml_article.Add(new XAttribute("ORDERNUMBER", a.OrderNumber));
                                        xml_article.Add(new XAttribute("UNIT", a.Unit));
                                        xml_article.Add(new XAttribute("QUANTITY", a.Quantity));
                                        xml_article.Add(new XAttribute("ONSITE", a.OnSite ? "TRUE" : "FALSE"));
                                        xml_article.Add(new XAttribute("TENDER_SHORT", a.Tender_Short));
                                        xml_article.Add(new XAttribute("TENDER_LONG", a.Tender_Long));
                                        xml_article.Add(new XAttribute("TENDER_GROUP", a.Tender_Group));
                                        xml_article.Add(new XAttribute("TENDER_TYPE", a.Tender_Type));
                                        xml_article.Add(new XAttribute("CREATOR", a.Creator));
                                        xml_article.Add(new XAttribute("CREATOR_DATE", a.CreatorDate));
                                        xml_article.Add(new XAttribute("MARK", a.Mark));
                                        xml_article.Add(new XAttribute("NOTE", a.Note));
                                        xml_article.Add(new XAttribute("COMMENT", a.Comment));
                                        xml_component.Add(xml_article);
                                    }

                                    foreach (var a in component.zarticles)
                                    {
                                        XElement xml_article = new XElement("ADDITIONALARTICLE");
                                        xml_article.Add(new XAttribute("ID", a.ArticleID));
                                        xml_article.Add(new XAttribute("NAME", a.Name));
                                        xml_article.Add(new XAttribute("DESCRIPTION", a.Description));
                                        xml_article.Add(new XAttribute("GROUP", a.Group));
                                        xml_article.Add(new XAttribute("MANUFACTURER_LONG", a.Manufacturer_Long));
                                        xml_article.Add(new XAttribute("MANUFACTURER_SHORT", a.Manufacturer_Short));
                                        xml_article.Add(new XAttribute("SUPPLIER", a.Supplier));
                                        xml_article.Add(new XAttribute("EAN", a.EAN));
                                        xml_article.Add(new XAttribute("ORDERNUMBER", a.OrderNumber));
                                        xml_article.Add(new XAttribute("UNIT", a.Unit));
                                        xml_article.Add(new XAttribute("QUANTITY", a.Quantity));
                                        xml_article.Add(new XAttribute("ONSITE", a.OnSite ? "TRUE" : "FALSE"));
                                        xml_article.Add(new XAttribute("TENDER_SHORT", a.Tender_Short));
                                        xml_article.Add(new XAttribute("TENDER_LONG", a.Tender_Long));
                                        xml_article.Add(new XAttribute("TENDER_GROUP", a.Tender_Group));
                                        xml_article.Add(new XAttribute("TENDER_TYPE", a.Tender_Type));
                                        xml_article.Add(new XAttribute("CREATOR", a.Creator));
                                        xml_article.Add(new XAttribute("CREATOR_DATE", a.CreatorDate));
                                        xml_article.Add(new XAttribute("MARK", a.Mark));
                                        xml_article.Add(new XAttribute("NOTE", a.Note));
                                        xml_article.Add(new XAttribute("COMMENT", a.Comment));
                                        xml_component.Add(xml_article);
                                    }
                                }

                                // The SYSTEM element is added to the ASP only after all its
                                // components are filled. Every ASP therefore lists all SYSTEM
                                // elements before any CPU element.
                                xml_asp.Add(xml_system);
                            }
                            // Groups modules by CPU name the same way components were grouped by
                            // system. Each CPU element holds its modules in their original order.
                            foreach (var cpu in cpus)
                            {
                                XElement xml_cpu = new XElement("CPU");

                                List<ExcelModul> SelectModul = new List<ExcelModul>();
                                // Selects the modules of this CPU. Since cpus was built from these
                                // same modules, the group is never empty, and NAME comes from its
                                // first entry.
                                SelectModul.AddRange(asp.moduls.Where(x => x.CPU == cpu).ToList());

                                if (SelectModul.Count > 0)
                                {
                                    xml_cpu.Add(new XAttribute("NAME", SelectModul[0].CPU));
                                }

                                foreach (var modul in SelectModul)
                                {
                                    // Like the component above, the module element is attached to
                                    // its CPU before its children are added. Its IO, INTERFACE and
                                    // article elements therefore still end up inside it.
                                    XElement xml_modul = new XElement("MODUL");
                                    xml_modul.Add(new XAttribute("ID", modul.ModulID));
                                    xml_modul.Add(new XAttribute("KEY", modul.Key));
                                    xml_modul.Add(new XAttribute("COUNTER", modul.Counter));
                                    // KEY_GENERATED for a module is formed here from Key +
                                    // Counter. Components and datapoints instead carry a generated
                                    // key that was built before the export.
                                    xml_modul.Add(new XAttribute("KEY_GENERATED", modul.Key + modul.Counter));
                                    xml_modul.Add(new XAttribute("CPU", modul.CPU));
                                    xml_modul.Add(new XAttribute("TYPE", modul.Type));

                                    xml_cpu.Add(xml_modul);

                                    // Every IO writes all four signal-type flags AI, AO, BI and BO
                                    // as TRUE or FALSE, whatever combination is set.
                                    foreach (var io in modul.IOs)
                                    {
                                        XElement xml_io = new XElement("IO");
                                        xml_io.Add(new XAttribute("ID", io.IoID));
                                        xml_io.Add(new XAttribute("NAME", io.Name));
                                        xml_io.Add(new XAttribute("DESCRIPTION", io.Description));
                                        xml_io.Add(new XAttribute("FILTER", io.Filter));
                                        xml_io.Add(new XAttribute("AI", io.AI ? "TRUE" : "FALSE"));
                                        xml_io.Add(new XAttribute("AO", io.AO ? "TRUE" : "FALSE"));
                                        xml_io.Add(new XAttribute("BI", io.BI ? "TRUE" : "FALSE"));
                                        xml_io.Add(new XAttribute("BO", io.BO ? "TRUE" : "FALSE"));

                                        // Reverse of the datapoint-to-IO lookup: it matches this
                                        // IO's three link IDs against the datapoints of the same
                                        // ASP. The first match copies its fields with a DATAPOINT_
                                        // prefix, and an unlinked IO gets none of them.
                                        ExcelDatapoint datapoint = list_datapoint.Where(x => x.PageID == io.Link_PageID && x.ComponentID == io.Link_ComponentID && x.DatapointID == io.Link_DatapointID).FirstOrDefault();
                                        if (datapoint != null)
                                        {
                                            xml_io.Add(new XAttribute("DATAPOINT_ID", datapoint.DatapointID));
                                            xml_io.Add(new XAttribute("DATAPOINT_KEY", datapoint.Key));
                                            xml_io.Add(new XAttribute("DATAPOINT_COUNTER", datapoint.Counter));
                                            xml_io.Add(new XAttribute("DATAPOINT_KEY_GENERATED", datapoint.key_datapoint));
                                            xml_io.Add(new XAttribute("DATAPOINT_LABEL_GENERATED", datapoint.key_datapoint_label));
                                            xml_io.Add(new XAttribute("DATAPOINT_TYPE", datapoint.Type));
                                            xml_io.Add(new XAttribute("DATAPOINT_COMMUNICATION", datapoint.Communication));
                                            xml_io.Add(new XAttribute("DATAPOINT_FUNCTION", datapoint.Function));
                                            xml_io.Add(new XAttribute("DATAPOINT_FUNCTION_SHORT", datapoint.FunctionShort));
                                            xml_io.Add(new XAttribute("DATAPOINT_FUNCTION_LONG", datapoint.FunctionLong));
                                            xml_io.Add(new XAttribute("DATAPOINT_LVB", datapoint.LVB));
                                            xml_io.Add(new XAttribute("DATAPOINT_SIGNAL", datapoint.Signal));
                                            xml_io.Add(new XAttribute("DATAPOINT_FUNCTION_FL_SOURCE", datapoint.Function_Source));
                                            xml_io.Add(new XAttribute("DATAPOINT_FUNCTION_FL_NAME", datapoint.Function_Name));
                                            xml_io.Add(new XAttribute("DATAPOINT_FUNCTION_FL_NOTE", datapoint.Function_Note));
                                            xml_io.Add(new XAttribute("DATAPOINT_NOTE", datapoint.Note));
                                            xml_io.Add(new XAttribute("DATAPOINT_COMMENT", datapoint.Comment));
                                            xml_io.Add(new XAttribute("DATAPOINT_MARK", datapoint.Mark));
                                        }

                                        xml_modul.Add(xml_io);
                                    }

                                    // Module interfaces, main articles and additional articles
                                    // follow the IOs in the same fixed order and layout as the
                                    // component children.
                                    foreach (var i in modul.interfaces)
                                    {
                                        XElement xml_interface = new XElement("INTERFACE");
                                        xml_interface.Add(new XAttribute("ID", i.InterfaceID));
                                        xml_interface.Add(new XAttribute("KEY", i.Key));
                                        xml_interface.Add(new XAttribute("COUNTER", i.Counter));
                                        xml_interface.Add(new XAttribute("TYPE", i.Type));
                                        xml_interface.Add(new XAttribute("ALIAS", i.Alias));
                                        xml_interface.Add(new XAttribute("PROTOCOL", i.Protocol));
                                        xml_interface.Add(new XAttribute("ADDRESS", i.Address));
                                        xml_interface.Add(new XAttribute("HARDWAREADDRESS", i.HardwareAddress));
                                        xml_interface.Add(new XAttribute("GROUP", i.Group));
                                        xml_interface.Add(new XAttribute("TAG", i.Tag));
                                        xml_interface.Add(new XAttribute("PORTS", i.Ports));
                                        xml_interface.Add(new XAttribute("OPTIONS", i.Options));
                                        xml_interface.Add(new XAttribute("LOGIN", i.Login));
                                        xml_interface.Add(new XAttribute("MARK", i.Mark));
                                        xml_interface.Add(new XAttribute("NOTE", i.Note));
                                        xml_interface.Add(new XAttribute("COMMENT", i.Comment));
                                        xml_modul.Add(xml_interface);
                                    }

                                    foreach (var a in modul.harticles)
                                    {
                                        XElement xml_article = new XElement("ARTICLE");
                                        xml_article.Add(new XAttribute("ID", a.ArticleID));
                                        xml_article.Add(new XAttribute("NAME", a.Name));
                                        xml_article.Add(new XAttribute("DESCRIPTION", a.Description));
                                        xml_article.Add(new XAttribute("GROUP", a.Group));
                                        xml_article.Add(new XAttribute("MANUFACTURER_LONG", a.Manufacturer_Long));
                                        xml_article.Add(new XAttribute("MANUFACTURER_SHORT", a.Manufacturer_Short));
                                        xml_article.Add(new XAttribute("SUPPLIER", a.Supplier));
                                        xml_article.Add(new XAttribute("EAN", a.EAN));
                                        xml_article.Add(new XAttribute("ORDERNUMBER", a.OrderNumber));
                                        xml_article.Add(new XAttribute("UNIT", a.Unit));
                                        xml_article.Add(new XAttribute("QUANTITY", a.Quantity));
                                        xml_article.Add(new XAttribute("ONSITE", a.OnSite ? "TRUE" : "FALSE"));
                                        xml_article.Add(new XAttribute("TENDER_SHORT", a.Tender_Short));
                                        xml_article.Add(new XAttribute("TENDER_LONG", a.Tender_Long));
                                        xml_article.Add(new XAttribute("TENDER_GROUP", a.Tender_Group));
                                        xml_article.Add(new XAttribute("TENDER_TYPE", a.Tender_Type));
                                        xml_article.Add(new XAttribute("CREATOR", a.Creator));
                                        xml_article.Add(new XAttribute("CREATOR_DATE", a.CreatorDate));
                                        xml_article.Add(new XAttribute("MARK", a.Mark));
                                        xml_article.Add(new XAttribute("NOTE", a.Note));
                                        xml_article.Add(new XAttribute("COMMENT", a.Comment));
                                        xml_modul.Add(xml_article);
                                    }

                                    foreach (var a in modul.zarticles)
                                    {
                                        XElement xml_article = new XElement("ADDITIONALARTICLE");
                                        xml_article.Add(new XAttribute("ID", a.ArticleID));
                                        xml_article.Add(new XAttribute("NAME", a.Name));
                                        xml_article.Add(new XAttribute("DESCRIPTION", a.Description));
                                        xml_article.Add(new XAttribute("GROUP", a.Group));
                                        xml_article.Add(new XAttribute("MANUFACTURER_LONG", a.Manufacturer_Long));
                                        xml_article.Add(new XAttribute("MANUFACTURER_SHORT", a.Manufacturer_Short));
                                        xml_article.Add(new XAttribute("SUPPLIER", a.Supplier));
                                        xml_article.Add(new XAttribute("EAN", a.EAN));
                                        xml_article.Add(new XAttribute("ORDERNUMBER", a.OrderNumber));
                                        xml_article.Add(new XAttribute("UNIT", a.Unit));
                                        xml_article.Add(new XAttribute("QUANTITY", a.Quantity));
                                        xml_article.Add(new XAttribute("ONSITE", a.OnSite ? "TRUE" : "FALSE"));
                                        xml_article.Add(new XAttribute("TENDER_SHORT", a.Tender_Short));
                                        xml_article.Add(new XAttribute("TENDER_LONG", a.Tender_Long));
                                        xml_article.Add(new XAttribute("TENDER_GROUP", a.Tender_Group));
                                        xml_article.Add(new XAttribute("TENDER_TYPE", a.Tender_Type));
                                        xml_article.Add(new XAttribute("CREATOR", a.Creator));
                                        xml_article.Add(new XAttribute("CREATOR_DATE", a.CreatorDate));
                                        xml_article.Add(new XAttribute("MARK", a.Mark));
                                        xml_article.Add(new XAttribute("NOTE", a.Note));
                                        xml_article.Add(new XAttribute("COMMENT", a.Comment));
                                        xml_modul.Add(xml_article);
                                    }
                                }

                                // The CPU element is added after all its modules are complete, and
                                // the ASP itself is added to the project once both its system and
                                // CPU groups are done.
                                xml_asp.Add(xml_cpu);
                            }

                            xml_project.Add(xml_asp);
                        }

                        // The file is written only here, in a single Save of the finished tree. An
                        // exception at any earlier step leaves nothing written to the chosen path.
                        xml_project.Save(saveFileDialog.FileName);

                        // After a successful save the user is asked whether to open the file. Both
                        // texts come from the language converter keys, so the wording follows the
                        // active UI language.
                        if (StyleMessageBox.XMessageBox.Show($"{if_languageConverter.ConvertInCode("LANG.IC.Open")}", $"{if_languageConverter.ConvertInCode("LANG.IC.OpenFileQ")}", StyleMessageBox.XMessageBoxType.ConfirmationWithYesNo) == MessageBoxResult.Yes)
                        {
                            try
                            {
                                // UseShellExecute opens the file with whatever program Windows
                                // associates with .xml. A Win32Exception, raised when it cannot be
                                // launched, is ignored without a message, while other exceptions
                                // reach the outer error box.
                                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(saveFileDialog.FileName) { UseShellExecute = true });
                            }
                            catch (System.ComponentModel.Win32Exception) { }
                        }
                        // Forces a garbage collection after the export on the OK path only, once
                        // the XML tree and the gathered ASP data are no longer used.
                        GC.Collect();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error box shows the full exception text, including its stack trace, and not
                // just its message.
                StyleMessageBox.XMessageBox.Show($"{if_languageConverter.ConvertInCode("LANG.IC.Error")}", ex.ToString(), StyleMessageBox.XMessageBoxType.Error);
            }
            // Brings the main window back to the front after the file dialog and message boxes, on
            // every path through the handler.
            this.Activate();
            // Clears the wait cursor. This line also runs after a cancelled dialog or an
            // unsuitable selection, where no wait cursor was set and resetting it changes nothing.
            Mouse.OverrideCursor = null;
        }
    }
}
