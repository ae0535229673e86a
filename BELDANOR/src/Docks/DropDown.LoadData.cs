/*
 * Rebuilds the DropDown page's lookup lists from an XML configuration file and shows each list in
 * its own data grid. Load_Data first replaces every list field with a new empty list. It then
 * loads Dropdown.config from the server resource path when that file exists, and from the local
 * resource path otherwise. Each matching child element under a section such as Component, Wire or
 * IO becomes one entry in the matching list, in document order; Communication, FX and Style
 * elements are read from attributes into richer cache objects. A failure while reading stops the
 * filling but is swallowed, and the grids are then rebound to whatever was read up to that point.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

namespace BELDANOR.Docks
{
    /// <summary>
    /// Interaction logic for DropDown.xaml
    /// </summary>
    public partial class DropDown : Page
    {
        #region Load_Data
        /// <summary>
        /// Must run on the thread that owns the page's grid controls, because it assigns their
        /// ItemsSource at the end. Each call replaces the earlier lists rather than appending to
        /// them, so calling it again reloads everything from disk, and entries added elsewhere to
        /// the old lists are dropped. The method returns nothing and reports no error, so a failed
        /// or partial load shows only as empty or short grids.
        /// </summary>
        public void Load_Data()
        {
            // New instances rather than Clear: a grid still bound to an old list keeps showing it
            // until the rebinding at the end. Because all of these fields are assigned before the
            // try, each one is non-null afterwards, even when the file cannot be read.
            Component_Key = new List<DropCacheString>();
            Component_Function = new List<DropCacheString>();
            Component_Installation = new List<DropCacheString>();
            Component_TechnicalSpecification = new List<DropCacheString>();
            Component_Level = new List<DropCacheString>();
            Component_Room = new List<DropCacheString>();
            Component_Segment = new List<DropCacheString>();
            Component_Engraved = new List<DropCacheString>();
            Component_Mark = new List<DropCacheString>();
            Component_FunctionPlace = new List<DropCacheString>();
            Component_Symbol = new List<DropCacheString>();

            // The Datapoint lists are filled from the Datapoint section; all of them except
            // Datapoint_Communication take plain element text.
            Datapoint_Key = new List<DropCacheString>();
            Datapoint_Function = new List<DropCacheString>();
            Datapoint_FunctionShort = new List<DropCacheString>();
            Datapoint_FunctionLong = new List<DropCacheString>();
            Datapoint_Signal = new List<DropCacheString>();
            Datapoint_Note = new List<DropCacheString>();
            Datapoint_Comment = new List<DropCacheString>();
            // Unlike its neighbours, this list holds DropCommunicationCache objects with a colour,
            // a name and a function, filled from attributes rather than element text.
            Datapoint_Communication = new List<DropCommunicationCache>();
            Datapoint_Mark = new List<DropCacheString>();
            Datapoint_FunctionNote = new List<DropCacheString>();

            // The Wire lists are filled from the Wire section, one DropCacheString per matching
            // child element.
            Wire_Key = new List<DropCacheString>();
            Wire_Function = new List<DropCacheString>();
            Wire_Type = new List<DropCacheString>();
            Wire_Gauge = new List<DropCacheString>();
            Wire_Startpoint = new List<DropCacheString>();
            Wire_Voltage = new List<DropCacheString>();
            Wire_Mark = new List<DropCacheString>();
            Wire_Note = new List<DropCacheString>();
            Wire_Comment = new List<DropCacheString>();

            Interface_Key = new List<DropCacheString>();
            Interface_Type = new List<DropCacheString>();
            Interface_Alias = new List<DropCacheString>();
            Interface_Protocol = new List<DropCacheString>();

            Interface_Address = new List<DropCacheString>();
            Interface_HardwareAddress = new List<DropCacheString>();
            Interface_Gateway = new List<DropCacheString>();
            Interface_Domainnamesystem = new List<DropCacheString>();
            Interface_Subnetmask = new List<DropCacheString>();
            Interface_Ports = new List<DropCacheString>();
            Interface_Options = new List<DropCacheString>();
            Interface_Tag = new List<DropCacheString>();
            Interface_Group = new List<DropCacheString>();
            Interface_Login = new List<DropCacheString>();
            Interface_Comment = new List<DropCacheString>();
            Interface_Note = new List<DropCacheString>();
            Interface_Mark = new List<DropCacheString>();

            Article_Group = new List<DropCacheString>();
            Article_Unit = new List<DropCacheString>();
            Article_Manufacturer_Long = new List<DropCacheString>();
            Article_Manufacturer_Short = new List<DropCacheString>();
            Article_Supplier = new List<DropCacheString>();
            Article_Tender_Type = new List<DropCacheString>();
            Article_Tender_Group = new List<DropCacheString>();
            Article_File_Function = new List<DropCacheString>();
            Article_Note = new List<DropCacheString>();
            Article_Comment = new List<DropCacheString>();
            Article_Mark = new List<DropCacheString>();
            // Article_Fx holds DropFxCache records, one per FX element, each carrying a group and
            // fifteen FX values.
            Article_Fx = new List<DropFxCache>();

            IO_Key = new List<DropCacheString>();
            IO_Function = new List<DropCacheString>();
            IO_Type = new List<DropCacheString>();
            IO_Note = new List<DropCacheString>();
            IO_Comment = new List<DropCacheString>();

            // Mark_Style gets entries only when the file has a Mark section; otherwise it stays
            // empty and its grid shows no rows.
            Mark_Style = new List<DropMarkStyleCache>();

            // Everything that touches the file sits in this try, so a missing file, malformed XML,
            // a missing required section or attribute, or an unparsable colour all end in the
            // empty catch below. Entries added before the failure stay in their lists. For
            // example, if the file has Component and Datapoint but no Wire element, the Component
            // and Datapoint lists are filled while the Wire, Interface, Article, IO and Mark lists
            // stay empty.
            try
            {
                XElement scheme;
                // The server copy takes precedence over the local one. Both paths append the same
                // relative part, System\Dropdown.config, to different configured roots.
                string pfad_dropdown = G_Settings.G.Pfad_ResourcenXServer + @"\System\Dropdown.config";
                // File.Exists returns false for an inaccessible or invalid path as well as for a
                // missing file, so any of these falls through to the local copy.
                if (File.Exists(pfad_dropdown))
                {
                    // XElement.Load parses the whole file and returns its root element. If the
                    // server file exists but is malformed, it throws and the catch absorbs the
                    // error without trying the local copy.
                    scheme = XElement.Load(pfad_dropdown);
                }
                else
                {
                    // The local copy is loaded without an existence check. If it is missing too,
                    // XElement.Load throws and control goes straight to the catch, leaving every
                    // list empty while the grids are still rebound to them.
                    scheme = XElement.Load(G_Settings.G.Pfad_ResourcenXLocal + @"\System\Dropdown.config");
                }
                // Returning here bypasses the rebinding after the catch, so the grids would keep
                // their previous ItemsSource while the fields already point at the new empty
                // lists.
                if (scheme == null)
                {
                    return;
                }
                // Component is a required section. If the root has no Component child, Element
                // returns null and the Elements call throws, ending the load before any list is
                // filled. Elements matches only direct children with exactly this name,
                // case-sensitively, and yields nothing when there are none, so a file without Key
                // elements simply gives an empty list. Value returns the concatenated text of the
                // element and its descendants; duplicate and empty values are kept as separate
                // entries.
                foreach (XElement item in scheme.Element("Component").Elements("Key"))
                {
                    Component_Key.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Component").Elements("Function"))
                {
                    Component_Function.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Component").Elements("Installation"))
                {
                    Component_Installation.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Component").Elements("TechnicalSpecification"))
                {
                    Component_TechnicalSpecification.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Component").Elements("Level"))
                {
                    Component_Level.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Component").Elements("Room"))
                {
                    Component_Room.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Component").Elements("Segment"))
                {
                    Component_Segment.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Component").Elements("Engraved"))
                {
                    Component_Engraved.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Component").Elements("Mark"))
                {
                    Component_Mark.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Component").Elements("FunctionPlace"))
                {
                    Component_FunctionPlace.Add(new DropCacheString { Value = item.Value });
                }
                // Each Component loop looks the section up again by name. The order of the loops
                // does not affect the order of entries within a list, which always follows the
                // document.
                foreach (XElement item in scheme.Element("Component").Elements("Symbol"))
                {
                    Component_Symbol.Add(new DropCacheString { Value = item.Value });
                }
                // Datapoint is required in the same way as Component. If it is absent, the call
                // throws here, so the Component lists are filled while every list from here on
                // stays empty.
                foreach (XElement item in scheme.Element("Datapoint").Elements("Key"))
                {
                    Datapoint_Key.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Datapoint").Elements("Function"))
                {
                    Datapoint_Function.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Datapoint").Elements("FunctionShort"))
                {
                    Datapoint_FunctionShort.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Datapoint").Elements("FunctionLong"))
                {
                    Datapoint_FunctionLong.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Datapoint").Elements("Signal"))
                {
                    Datapoint_Signal.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Datapoint").Elements("Note"))
                {
                    Datapoint_Note.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Datapoint").Elements("Comment"))
                {
                    Datapoint_Comment.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Datapoint").Elements("Mark"))
                {
                    Datapoint_Mark.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Datapoint").Elements("FunctionNote"))
                {
                    Datapoint_FunctionNote.Add(new DropCacheString { Value = item.Value });
                }
                // Communication entries need three attributes. Attribute returns null when one is
                // missing, and reading Value from it throws, which aborts the rest of the load.
                // Because this loop runs after the other Datapoint loops, those lists are already
                // filled when that happens.
                foreach (XElement item in scheme.Element("Datapoint").Elements("Communication"))
                {
                    DropCommunicationCache temp = new DropCommunicationCache();
                    // ColorConverter accepts named colours and hex forms. For example, "#FF00FF00"
                    // gives opaque green (A=255, R=0, G=255, B=0), and "Red" gives the named
                    // colour. An unknown string throws. The cast is needed because
                    // ConvertFromString returns object.
                    temp.Color = (Color)ColorConverter.ConvertFromString(item.Attribute("Color").Value);
                    temp.Name = item.Attribute("Name").Value;
                    temp.Function = item.Attribute("Function").Value;
                    // The entry is added only after all three properties are set, so a failing
                    // attribute never leaves a half-filled entry in the list.
                    Datapoint_Communication.Add(temp);
                }
                // Wire is required, and its absence throws here. Every Wire list is filled from
                // element text exactly as the Component lists are.
                foreach (XElement item in scheme.Element("Wire").Elements("Key"))
                {
                    Wire_Key.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Wire").Elements("Function"))
                {
                    Wire_Function.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Wire").Elements("Type"))
                {
                    Wire_Type.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Wire").Elements("Gauge"))
                {
                    Wire_Gauge.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Wire").Elements("Startpoint"))
                {
                    Wire_Startpoint.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Wire").Elements("Voltage"))
                {
                    Wire_Voltage.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Wire").Elements("Mark"))
                {
                    Wire_Mark.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Wire").Elements("Note"))
                {
                    Wire_Note.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Wire").Elements("Comment"))
                {
                    Wire_Comment.Add(new DropCacheString { Value = item.Value });
                }
                // Interface is the first optional section. Without it, all Interface lists stay
                // empty without an exception, and loading continues with Article.
                if (scheme.Element("Interface") != null)
                {
                    // Every Interface loop reads only element text, so once the section exists
                    // none of them can throw, and their order, which differs from the field
                    // declarations, does not change the results.
                    foreach (XElement item in scheme.Element("Interface").Elements("Key"))
                    {
                        Interface_Key.Add(new DropCacheString { Value = item.Value });
                    }
                    foreach (XElement item in scheme.Element("Interface").Elements("Type"))
                    {
                        Interface_Type.Add(new DropCacheString { Value = item.Value });
                    }
                    foreach (XElement item in scheme.Element("Interface").Elements("Alias"))
                    {
                        Interface_Alias.Add(new DropCacheString { Value = item.Value });
                    }
                    foreach (XElement item in scheme.Element("Interface").Elements("Protocol"))
                    {
                        Interface_Protocol.Add(new DropCacheString { Value = item.Value });
                    }
                    foreach (XElement item in scheme.Element("Interface").Elements("Address"))
                    {
                        Interface_Address.Add(new DropCacheString { Value = item.Value });
                    }
                    foreach (XElement item in scheme.Element("Interface").Elements("HardwareAddress"))
                    {
                        Interface_HardwareAddress.Add(new DropCacheString { Value = item.Value });
                    }
                    foreach (XElement item in scheme.Element("Interface").Elements("Gateway"))
                    {
                        Interface_Gateway.Add(new DropCacheString { Value = item.Value });
                    }
                    foreach (XElement item in scheme.Element("Interface").Elements("Domainnamesystem"))
                    {
                        Interface_Domainnamesystem.Add(new DropCacheString { Value = item.Value });
                    }
                    foreach (XElement item in scheme.Element("Interface").Elements("Subnetmask"))
                    {
                        Interface_Subnetmask.Add(new DropCacheString { Value = item.Value });
                    }
                    foreach (XElement item in scheme.Element("Interface").Elements("Group"))
                    {
                        Interface_Group.Add(new DropCacheString { Value = item.Value });
                    }
                    foreach (XElement item in scheme.Element("Interface").Elements("Tag"))
                    {
                        Interface_Tag.Add(new DropCacheString { Value = item.Value });
                    }
                    foreach (XElement item in scheme.Element("Interface").Elements("Ports"))
                    {
                        Interface_Ports.Add(new DropCacheString { Value = item.Value });
                    }
                    foreach (XElement item in scheme.Element("Interface").Elements("Options"))
                    {
                        Interface_Options.Add(new DropCacheString { Value = item.Value });
                    }
                    foreach (XElement item in scheme.Element("Interface").Elements("Login"))
                    {
                        Interface_Login.Add(new DropCacheString { Value = item.Value });
                    }
                    foreach (XElement item in scheme.Element("Interface").Elements("Mark"))
                    {
                        Interface_Mark.Add(new DropCacheString { Value = item.Value });
                    }
                    foreach (XElement item in scheme.Element("Interface").Elements("Note"))
                    {
                        Interface_Note.Add(new DropCacheString { Value = item.Value });
                    }
                    foreach (XElement item in scheme.Element("Interface").Elements("Comment"))
                    {
                        Interface_Comment.Add(new DropCacheString { Value = item.Value });
                    }
                }
                // Article is required again. Its absence throws here, after the Component,
                // Datapoint, Wire and Interface lists are already filled.
                foreach (XElement item in scheme.Element("Article").Elements("Group"))
                {
                    Article_Group.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Article").Elements("Unit"))
                {
                    Article_Unit.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Article").Elements("Manufacturer_Long"))
                {
                    Article_Manufacturer_Long.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Article").Elements("Manufacturer_Short"))
                {
                    Article_Manufacturer_Short.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Article").Elements("Supplier"))
                {
                    Article_Supplier.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Article").Elements("Tender_Type"))
                {
                    Article_Tender_Type.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Article").Elements("Tender_Group"))
                {
                    Article_Tender_Group.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Article").Elements("File_Function"))
                {
                    Article_File_Function.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Article").Elements("Note"))
                {
                    Article_Note.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Article").Elements("Comment"))
                {
                    Article_Comment.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("Article").Elements("Mark"))
                {
                    Article_Mark.Add(new DropCacheString { Value = item.Value });
                }
                // Only elements named exactly FX match; an element spelled Fx would be skipped
                // without error.
                foreach (XElement item in scheme.Element("Article").Elements("FX"))
                {
                    // All sixteen attributes are required. A single missing one throws before the
                    // object is added, which also leaves the IO and Mark lists empty because they
                    // are read later. The values are taken as strings, with no parsing.
                    Article_Fx.Add(new DropFxCache
                    {
                        Group = item.Attribute("Group").Value,
                        FX1 = item.Attribute("FX1").Value,
                        FX2 = item.Attribute("FX2").Value,
                        FX3 = item.Attribute("FX3").Value,
                        FX4 = item.Attribute("FX4").Value,
                        FX5 = item.Attribute("FX5").Value,
                        FX6 = item.Attribute("FX6").Value,
                        FX7 = item.Attribute("FX7").Value,
                        FX8 = item.Attribute("FX8").Value,
                        FX9 = item.Attribute("FX9").Value,
                        FX10 = item.Attribute("FX10").Value,
                        FX11 = item.Attribute("FX11").Value,
                        FX12 = item.Attribute("FX12").Value,
                        FX13 = item.Attribute("FX13").Value,
                        FX14 = item.Attribute("FX14").Value,
                        FX15 = item.Attribute("FX15").Value
                    });
                }
                // IO is required and is read after Article, so a failure in the FX loop above
                // leaves all five IO lists empty.
                foreach (XElement item in scheme.Element("IO").Elements("Key"))
                {
                    IO_Key.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("IO").Elements("Function"))
                {
                    IO_Function.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("IO").Elements("Type"))
                {
                    IO_Type.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("IO").Elements("Note"))
                {
                    IO_Note.Add(new DropCacheString { Value = item.Value });
                }
                foreach (XElement item in scheme.Element("IO").Elements("Comment"))
                {
                    IO_Comment.Add(new DropCacheString { Value = item.Value });
                }
                // Mark is optional like Interface; without it Mark_Style stays empty and loading
                // ends normally.
                if (scheme.Element("Mark") != null)
                {
                    // Each Style element needs six attributes, four of them colours parsed with
                    // the same ColorConverter rules as Communication. A missing attribute or a bad
                    // colour throws and drops this style and every later one, while styles added
                    // earlier remain in the list.
                    foreach (XElement item in scheme.Element("Mark").Elements("Style"))
                    {
                        // Fill and Stroke are stored apart from Excel_Fill and Excel_Stroke, so
                        // one style carries two independent colour pairs read from separate
                        // attributes.
                        Mark_Style.Add(new DropMarkStyleCache
                        {
                            Name = item.Attribute("Name").Value,
                            Fill = (Color)ColorConverter.ConvertFromString(item.Attribute("Fill").Value),
                            Stroke = (Color)ColorConverter.ConvertFromString(item.Attribute("Stroke").Value),
                            Excel_Fill = (Color)ColorConverter.ConvertFromString(item.Attribute("Excel_Fill").Value),
                            Excel_Stroke = (Color)ColorConverter.ConvertFromString(item.Attribute("Excel_Stroke").Value),
                            Style = item.Attribute("Style").Value,
                        });
                    }
                }

            }
            catch
            {
            }
            // Reached after success and after any exception caught above; only the early return
            // skips it. Setting ItemsSource to null first makes the grid drop its current items
            // even if the same list instance were assigned again, because setting a dependency
            // property to its current value raises no change. A List<T> sends no change
            // notifications, so rows added to these lists later appear only after another
            // rebinding.
            Datagrid_Component_Key.ItemsSource = null;
            Datagrid_Component_Key.ItemsSource = Component_Key;
            Datagrid_Component_Function.ItemsSource = null;
            Datagrid_Component_Function.ItemsSource = Component_Function;
            Datagrid_Component_Installation.ItemsSource = null;
            Datagrid_Component_Installation.ItemsSource = Component_Installation;
            Datagrid_Component_FunctionPlace.ItemsSource = null;
            Datagrid_Component_FunctionPlace.ItemsSource = Component_FunctionPlace;
            Datagrid_Component_TechnicalSpecification.ItemsSource = null;
            Datagrid_Component_TechnicalSpecification.ItemsSource = Component_TechnicalSpecification;
            Datagrid_Component_Engraved.ItemsSource = null;
            Datagrid_Component_Engraved.ItemsSource = Component_Engraved;
            Datagrid_Component_Level.ItemsSource = null;
            Datagrid_Component_Level.ItemsSource = Component_Level;
            Datagrid_Component_Room.ItemsSource = null;
            Datagrid_Component_Room.ItemsSource = Component_Room;
            Datagrid_Component_Segment.ItemsSource = null;
            Datagrid_Component_Segment.ItemsSource = Component_Segment;
            Datagrid_Component_Mark.ItemsSource = null;
            Datagrid_Component_Mark.ItemsSource = Component_Mark;
            Datagrid_Component_Symbol.ItemsSource = null;
            Datagrid_Component_Symbol.ItemsSource = Component_Symbol;
            Datagrid_Datapoint_Key.ItemsSource = null;
            Datagrid_Datapoint_Key.ItemsSource = Datapoint_Key;
            Datagrid_Datapoint_Function.ItemsSource = null;
            Datagrid_Datapoint_Function.ItemsSource = Datapoint_Function;
            Datagrid_Datapoint_FunctionLong.ItemsSource = null;
            Datagrid_Datapoint_FunctionLong.ItemsSource = Datapoint_FunctionLong;
            Datagrid_Datapoint_FunctionShort.ItemsSource = null;
            Datagrid_Datapoint_FunctionShort.ItemsSource = Datapoint_FunctionShort;
            Datagrid_Datapoint_Signal.ItemsSource = null;
            Datagrid_Datapoint_Signal.ItemsSource = Datapoint_Signal;
            Datagrid_Datapoint_Note.ItemsSource = null;
            Datagrid_Datapoint_Note.ItemsSource = Datapoint_Note;
            Datagrid_Datapoint_Comment.ItemsSource = null;
            Datagrid_Datapoint_Comment.ItemsSource = Datapoint_Comment;
            // This grid is given DropCommunicationCache items instead of DropCacheString items, so
            // its rows expose Color, Name and Function rather than a single Value.
            Datagrid_Datapoint_Communication.ItemsSource = null;
            Datagrid_Datapoint_Communication.ItemsSource = Datapoint_Communication;
            Datagrid_Datapoint_FunctionNote.ItemsSource = null;
            Datagrid_Datapoint_FunctionNote.ItemsSource = Datapoint_FunctionNote;
            Datagrid_Datapoint_Mark.ItemsSource = null;
            Datagrid_Datapoint_Mark.ItemsSource = Datapoint_Mark;
            Datagrid_Wire_Key.ItemsSource = null;
            Datagrid_Wire_Key.ItemsSource = Wire_Key;
            Datagrid_Wire_Function.ItemsSource = null;
            Datagrid_Wire_Function.ItemsSource = Wire_Function;
            Datagrid_Wire_Type.ItemsSource = null;
            Datagrid_Wire_Type.ItemsSource = Wire_Type;
            Datagrid_Wire_Gauge.ItemsSource = null;
            Datagrid_Wire_Gauge.ItemsSource = Wire_Gauge;
            Datagrid_Wire_Startpoint.ItemsSource = null;
            Datagrid_Wire_Startpoint.ItemsSource = Wire_Startpoint;
            Datagrid_Wire_Voltage.ItemsSource = null;
            Datagrid_Wire_Voltage.ItemsSource = Wire_Voltage;
            Datagrid_Wire_Mark.ItemsSource = null;
            Datagrid_Wire_Mark.ItemsSource = Wire_Mark;
            Datagrid_Wire_Note.ItemsSource = null;
            Datagrid_Wire_Note.ItemsSource = Wire_Note;
            Datagrid_Wire_Comment.ItemsSource = null;
            Datagrid_Wire_Comment.ItemsSource = Wire_Comment;
            // The Interface grids are rebound even when the file had no Interface section; they
            // then show the new empty lists, not the earlier contents.
            Datagrid_Interface_Key.ItemsSource = null;
            Datagrid_Interface_Key.ItemsSource = Interface_Key;
            Datagrid_Interface_Type.ItemsSource = null;
            Datagrid_Interface_Type.ItemsSource = Interface_Type;
            Datagrid_Interface_Alias.ItemsSource = null;
            Datagrid_Interface_Alias.ItemsSource = Interface_Alias;
            Datagrid_Interface_Protocol.ItemsSource = null;
            Datagrid_Interface_Protocol.ItemsSource = Interface_Protocol;
            Datagrid_Interface_Group.ItemsSource = null;
            Datagrid_Interface_Group.ItemsSource = Interface_Group;
            Datagrid_Interface_Address.ItemsSource = null;
            Datagrid_Interface_Address.ItemsSource = Interface_Address;
            Datagrid_Interface_HardwareAddress.ItemsSource = null;
            Datagrid_Interface_HardwareAddress.ItemsSource = Interface_HardwareAddress;
            Datagrid_Interface_Gateway.ItemsSource = null;
            Datagrid_Interface_Gateway.ItemsSource = Interface_Gateway;
            Datagrid_Interface_Domainnamesystem.ItemsSource = null;
            Datagrid_Interface_Domainnamesystem.ItemsSource = Interface_Domainnamesystem;
            Datagrid_Interface_Subnetmask.ItemsSource = null;
            Datagrid_Interface_Subnetmask.ItemsSource = Interface_Subnetmask;
            Datagrid_Interface_Login.ItemsSource = null;
            Datagrid_Interface_Login.ItemsSource = Interface_Login;
            Datagrid_Interface_Options.ItemsSource = null;
            Datagrid_Interface_Options.ItemsSource = Interface_Options;
            Datagrid_Interface_Ports.ItemsSource = null;
            Datagrid_Interface_Ports.ItemsSource = Interface_Ports;
            Datagrid_Interface_Tag.ItemsSource = null;
            Datagrid_Interface_Tag.ItemsSource = Interface_Tag;
            Datagrid_Interface_Mark.ItemsSource = null;
            Datagrid_Interface_Mark.ItemsSource = Interface_Mark;
            Datagrid_Interface_Note.ItemsSource = null;
            Datagrid_Interface_Note.ItemsSource = Interface_Note;
            Datagrid_Interface_Comment.ItemsSource = null;
            Datagrid_Interface_Comment.ItemsSource = Interface_Comment;
            Datagrid_IO_Key.ItemsSource = null;
            Datagrid_IO_Key.ItemsSource = IO_Key;
            Datagrid_IO_Function.ItemsSource = null;
            Datagrid_IO_Function.ItemsSource = IO_Function;
            Datagrid_IO_Type.ItemsSource = null;
            Datagrid_IO_Type.ItemsSource = IO_Type;
            Datagrid_IO_Note.ItemsSource = null;
            Datagrid_IO_Note.ItemsSource = IO_Note;
            Datagrid_IO_Comment.ItemsSource = null;
            Datagrid_IO_Comment.ItemsSource = IO_Comment;
            Datagrid_Article_Group.ItemsSource = null;
            Datagrid_Article_Group.ItemsSource = Article_Group;
            Datagrid_Article_Unit.ItemsSource = null;
            Datagrid_Article_Unit.ItemsSource = Article_Unit;
            Datagrid_Article_Manufacturer_Long.ItemsSource = null;
            Datagrid_Article_Manufacturer_Long.ItemsSource = Article_Manufacturer_Long;
            Datagrid_Article_Manufacturer_Short.ItemsSource = null;
            Datagrid_Article_Manufacturer_Short.ItemsSource = Article_Manufacturer_Short;
            Datagrid_Article_Supplier.ItemsSource = null;
            Datagrid_Article_Supplier.ItemsSource = Article_Supplier;
            Datagrid_Article_Tender_Group.ItemsSource = null;
            Datagrid_Article_Tender_Group.ItemsSource = Article_Tender_Group;
            Datagrid_Article_Tender_Type.ItemsSource = null;
            Datagrid_Article_Tender_Type.ItemsSource = Article_Tender_Type;
            Datagrid_Article_File_Function.ItemsSource = null;
            Datagrid_Article_File_Function.ItemsSource = Article_File_Function;
            Datagrid_Article_Note.ItemsSource = null;
            Datagrid_Article_Note.ItemsSource = Article_Note;
            Datagrid_Article_Comment.ItemsSource = null;
            Datagrid_Article_Comment.ItemsSource = Article_Comment;
            Datagrid_Article_Mark.ItemsSource = null;
            Datagrid_Article_Mark.ItemsSource = Article_Mark;
            // Article_Fx rows are DropFxCache objects holding Group and FX1 to FX15 as strings.
            Datagrid_Article_Fx.ItemsSource = null;
            Datagrid_Article_Fx.ItemsSource = Article_Fx;
            // Bound last. With no Mark section, or after a failure earlier in the load, this grid
            // shows an empty list.
            Datagrid_Mark_Style.ItemsSource = null;
            Datagrid_Mark_Style.ItemsSource = Mark_Style;
        }
        #endregion



    }
}
