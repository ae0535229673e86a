/*
 * Fills the shared G_DropCache.G store with the choice lists read from a Dropdown.config XML file,
 * using the copy under the server resource path if it exists and the local copy otherwise.
 * Set_Data first replaces every cache list with a new empty list. It then reads the sections
 * Component, Datapoint, Wire, Interface, Article, IO and Mark in that order. Most entries add an
 * element's text as a string, while Communication, FX and Style entries build objects from
 * attributes. One try block covers the whole load and ignores any exception, so a failure ends
 * reading at that point: lists already filled stay as they are and the later ones stay empty.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;
using System.Xml.Linq;

namespace BELDANOR.Docks;

public partial class DropDown {
  /// <summary>
  /// Each call reloads from scratch. Because the lists are replaced rather than cleared, any code
  /// still holding a reference to an old list keeps the old contents, while lookups through
  /// G_DropCache.G see the new lists.
  /// </summary>
  public void Set_Data() {
    // The reset runs before the try. Even when the file is missing or malformed, every list ends
    // up non-null and empty, never null and never holding entries from an earlier call.
    G_DropCache.G.Component_Key = new List<string>();
    G_DropCache.G.Component_Function = new List<string>();
    G_DropCache.G.Component_Installation = new List<string>();
    G_DropCache.G.Component_TechnicalSpecification = new List<string>();
    G_DropCache.G.Component_Level = new List<string>();
    G_DropCache.G.Component_Room = new List<string>();
    G_DropCache.G.Component_Segment = new List<string>();
    G_DropCache.G.Component_Engraved = new List<string>();
    G_DropCache.G.Component_Mark = new List<string>();
    G_DropCache.G.Component_FunctionPlace = new List<string>();
    G_DropCache.G.Component_Symbol = new List<string>();

    G_DropCache.G.Datapoint_Key = new List<string>();
    G_DropCache.G.Datapoint_Function = new List<string>();
    G_DropCache.G.Datapoint_FunctionShort = new List<string>();
    G_DropCache.G.Datapoint_FunctionLong = new List<string>();
    G_DropCache.G.Datapoint_Signal = new List<string>();
    G_DropCache.G.Datapoint_Note = new List<string>();
    G_DropCache.G.Datapoint_Comment = new List<string>();
    G_DropCache.G.Datapoint_Mark = new List<string>();
    G_DropCache.G.Datapoint_FunctionNote = new List<string>();
    // Datapoint_Communication holds DropCommunicationCache objects rather than strings; the
    // Communication loop below fills it from attributes.
    G_DropCache.G.Datapoint_Communication = new List<DropCommunicationCache>();

    G_DropCache.G.Wire_Key = new List<string>();
    G_DropCache.G.Wire_Function = new List<string>();
    G_DropCache.G.Wire_Type = new List<string>();
    G_DropCache.G.Wire_Gauge = new List<string>();
    G_DropCache.G.Wire_Startpoint = new List<string>();
    G_DropCache.G.Wire_Voltage = new List<string>();
    G_DropCache.G.Wire_Mark = new List<string>();
    G_DropCache.G.Wire_Note = new List<string>();
    G_DropCache.G.Wire_Comment = new List<string>();

    G_DropCache.G.Interface_Key = new List<string>();
    G_DropCache.G.Interface_Type = new List<string>();
    G_DropCache.G.Interface_Alias = new List<string>();
    G_DropCache.G.Interface_Protocol = new List<string>();
    G_DropCache.G.Interface_Address = new List<string>();
    G_DropCache.G.Interface_HardwareAddress = new List<string>();
    G_DropCache.G.Interface_Gateway = new List<string>();
    G_DropCache.G.Interface_Domainnamesystem = new List<string>();
    G_DropCache.G.Interface_Subnetmask = new List<string>();
    G_DropCache.G.Interface_Ports = new List<string>();
    G_DropCache.G.Interface_Options = new List<string>();
    G_DropCache.G.Interface_Tag = new List<string>();
    G_DropCache.G.Interface_Group = new List<string>();
    G_DropCache.G.Interface_Login = new List<string>();
    G_DropCache.G.Interface_Comment = new List<string>();
    G_DropCache.G.Interface_Note = new List<string>();
    G_DropCache.G.Interface_Mark = new List<string>();

    G_DropCache.G.Article_Group = new List<string>();
    G_DropCache.G.Article_Unit = new List<string>();
    G_DropCache.G.Article_Manufacturer_Long = new List<string>();
    G_DropCache.G.Article_Manufacturer_Short = new List<string>();
    G_DropCache.G.Article_Supplier = new List<string>();
    G_DropCache.G.Article_Tender_Type = new List<string>();
    G_DropCache.G.Article_Tender_Group = new List<string>();
    G_DropCache.G.Article_File_Function = new List<string>();
    G_DropCache.G.Article_Note = new List<string>();
    G_DropCache.G.Article_Comment = new List<string>();
    G_DropCache.G.Article_Mark = new List<string>();
    // Article_Fx gets one DropFxCache per FX element, and Mark_Style below gets one
    // DropMarkStyleCache per Style element.
    G_DropCache.G.Article_Fx = new List<DropFxCache>();

    G_DropCache.G.IO_Key = new List<string>();
    G_DropCache.G.IO_Function = new List<string>();
    G_DropCache.G.IO_Type = new List<string>();
    G_DropCache.G.IO_Note = new List<string>();
    G_DropCache.G.IO_Comment = new List<string>();

    G_DropCache.G.Mark_Style = new List<DropMarkStyleCache>();

    // A single try spans all sections, so the first exception ends the load. For example, if the
    // Wire element is absent, root.Element("Wire") is null and calling Elements on it throws.
    // Interface, Article, IO and Mark then stay empty, while Component and Datapoint keep what
    // they already read.
    try {
      XElement root = null;
      // Only the server file is checked for existence. The local file is loaded without a check,
      // so if neither file exists XElement.Load throws and the catch leaves every list empty.
      if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + @"\System\Dropdown.config")) {
        root = XElement.Load(G_Settings.G.Pfad_ResourcenXServer + @"\System\Dropdown.config");
      } else {
        root = XElement.Load(G_Settings.G.Pfad_ResourcenXLocal + @"\System\Dropdown.config");
      }
      if (root == null) {
        return;
      }

      //Component
      foreach (XElement XML in root.Element("Component").Elements("Key")) {
        // Component, Datapoint, Wire, Article and IO are read without a null check, so they must
        // be present. Elements(name) takes only direct children with that exact, case-sensitive
        // name, in document order, and duplicates are kept. XML.Value joins all text inside the
        // element, so <Key>A1</Key> adds "A1".
        G_DropCache.G.Component_Key.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Component").Elements("Function")) {
        G_DropCache.G.Component_Function.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Component").Elements("Installation")) {
        G_DropCache.G.Component_Installation.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Component").Elements("TechnicalSpecification")) {
        G_DropCache.G.Component_TechnicalSpecification.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Component").Elements("Level")) {
        G_DropCache.G.Component_Level.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Component").Elements("Room")) {
        G_DropCache.G.Component_Room.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Component").Elements("Segment")) {
        G_DropCache.G.Component_Segment.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Component").Elements("Engraved")) {
        G_DropCache.G.Component_Engraved.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Component").Elements("Mark")) {
        G_DropCache.G.Component_Mark.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Component").Elements("FunctionPlace")) {
        G_DropCache.G.Component_FunctionPlace.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Component").Elements("Symbol")) {
        G_DropCache.G.Component_Symbol.Add(XML.Value);
      }
      //Datapoint
      foreach (XElement XML in root.Element("Datapoint").Elements("Key")) {
        // A Datapoint element with no children of a given name is fine: that loop adds nothing and
        // its list stays empty.
        G_DropCache.G.Datapoint_Key.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Datapoint").Elements("Function")) {
        G_DropCache.G.Datapoint_Function.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Datapoint").Elements("FunctionShort")) {
        G_DropCache.G.Datapoint_FunctionShort.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Datapoint").Elements("FunctionLong")) {
        G_DropCache.G.Datapoint_FunctionLong.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Datapoint").Elements("Signal")) {
        G_DropCache.G.Datapoint_Signal.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Datapoint").Elements("Note")) {
        G_DropCache.G.Datapoint_Note.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Datapoint").Elements("Comment")) {
        G_DropCache.G.Datapoint_Comment.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Datapoint").Elements("Mark")) {
        G_DropCache.G.Datapoint_Mark.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Datapoint").Elements("FunctionNote")) {
        G_DropCache.G.Datapoint_FunctionNote.Add(XML.Value);
      }
      // Each Communication element needs Color, Name and Function attributes. If one is missing,
      // Attribute returns null and reading .Value throws, which ends the rest of the load.
      foreach (XElement Bus in root.Element("Datapoint").Elements("Communication")) {
        DropCommunicationCache c = new DropCommunicationCache();
        // ColorConverter accepts WPF color strings such as named colors or hex forms. For example,
        // "#FF0000" gives A=255, R=255, G=0, B=0, and "#80FF0000" gives the same red with A=128.
        // An unreadable string throws. Since c is added only after all three attributes are read,
        // a half-built entry is never stored.
        c.Color = (Color) ColorConverter.ConvertFromString(Bus.Attribute("Color").Value);
        c.Name = Bus.Attribute("Name").Value;
        c.Function = Bus.Attribute("Function").Value;
        G_DropCache.G.Datapoint_Communication.Add(c);
      }
      //Wire
      foreach (XElement XML in root.Element("Wire").Elements("Key")) {
        // Wire values such as Gauge and Voltage stay raw strings with no number parsing, so "1.5"
        // is kept exactly as written.
        G_DropCache.G.Wire_Key.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Wire").Elements("Function")) {
        G_DropCache.G.Wire_Function.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Wire").Elements("Type")) {
        G_DropCache.G.Wire_Type.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Wire").Elements("Gauge")) {
        G_DropCache.G.Wire_Gauge.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Wire").Elements("Startpoint")) {
        G_DropCache.G.Wire_Startpoint.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Wire").Elements("Voltage")) {
        G_DropCache.G.Wire_Voltage.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Wire").Elements("Mark")) {
        G_DropCache.G.Wire_Mark.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Wire").Elements("Note")) {
        G_DropCache.G.Wire_Note.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Wire").Elements("Comment")) {
        G_DropCache.G.Wire_Comment.Add(XML.Value);
      }

      //Interface
      if (root.Element("Interface") != null) {
        // Interface is the only string-list section that may be absent. When it is missing, all
        // Interface lists stay empty and loading continues with Article. Group is read before Tag
        // here, which has no effect because each tag fills its own list.
        foreach (XElement XML in root.Element("Interface").Elements("Key")) {
          G_DropCache.G.Interface_Key.Add(XML.Value);
        }
        foreach (XElement XML in root.Element("Interface").Elements("Type")) {
          G_DropCache.G.Interface_Type.Add(XML.Value);
        }
        foreach (XElement XML in root.Element("Interface").Elements("Alias")) {
          G_DropCache.G.Interface_Alias.Add(XML.Value);
        }
        foreach (XElement XML in root.Element("Interface").Elements("Protocol")) {
          G_DropCache.G.Interface_Protocol.Add(XML.Value);
        }
        foreach (XElement XML in root.Element("Interface").Elements("Address")) {
          G_DropCache.G.Interface_Address.Add(XML.Value);
        }
        foreach (XElement XML in root.Element("Interface").Elements("HardwareAddress")) {
          G_DropCache.G.Interface_HardwareAddress.Add(XML.Value);
        }
        foreach (XElement XML in root.Element("Interface").Elements("Gateway")) {
          G_DropCache.G.Interface_Gateway.Add(XML.Value);
        }
        foreach (XElement XML in root.Element("Interface").Elements("Domainnamesystem")) {
          G_DropCache.G.Interface_Domainnamesystem.Add(XML.Value);
        }
        foreach (XElement XML in root.Element("Interface").Elements("Subnetmask")) {
          G_DropCache.G.Interface_Subnetmask.Add(XML.Value);
        }
        foreach (XElement XML in root.Element("Interface").Elements("Group")) {
          G_DropCache.G.Interface_Group.Add(XML.Value);
        }
        foreach (XElement XML in root.Element("Interface").Elements("Tag")) {
          G_DropCache.G.Interface_Tag.Add(XML.Value);
        }
        foreach (XElement XML in root.Element("Interface").Elements("Ports")) {
          G_DropCache.G.Interface_Ports.Add(XML.Value);
        }
        foreach (XElement XML in root.Element("Interface").Elements("Options")) {
          G_DropCache.G.Interface_Options.Add(XML.Value);
        }
        foreach (XElement XML in root.Element("Interface").Elements("Login")) {
          G_DropCache.G.Interface_Login.Add(XML.Value);
        }
        foreach (XElement XML in root.Element("Interface").Elements("Mark")) {
          G_DropCache.G.Interface_Mark.Add(XML.Value);
        }
        foreach (XElement XML in root.Element("Interface").Elements("Note")) {
          G_DropCache.G.Interface_Note.Add(XML.Value);
        }
        foreach (XElement XML in root.Element("Interface").Elements("Comment")) {
          G_DropCache.G.Interface_Comment.Add(XML.Value);
        }
      }

      //Article
      foreach (XElement XML in root.Element("Article").Elements("Group")) {
        // Article is required, so a missing Article element ends the load here and leaves the
        // Article, IO and Mark lists empty.
        G_DropCache.G.Article_Group.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Article").Elements("Unit")) {
        G_DropCache.G.Article_Unit.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Article").Elements("Manufacturer_Long")) {
        G_DropCache.G.Article_Manufacturer_Long.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Article").Elements("Manufacturer_Short")) {
        G_DropCache.G.Article_Manufacturer_Short.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Article").Elements("Supplier")) {
        G_DropCache.G.Article_Supplier.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Article").Elements("Tender_Type")) {
        G_DropCache.G.Article_Tender_Type.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Article").Elements("Tender_Group")) {
        G_DropCache.G.Article_Tender_Group.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Article").Elements("File_Function")) {
        G_DropCache.G.Article_File_Function.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Article").Elements("Note")) {
        G_DropCache.G.Article_Note.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Article").Elements("Comment")) {
        G_DropCache.G.Article_Comment.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("Article").Elements("Mark")) {
        G_DropCache.G.Article_Mark.Add(XML.Value);
      }
      // The match uses the uppercase name "FX", so an element written as "Fx" is skipped. Each FX
      // element needs a Group attribute plus FX1 through FX15, sixteen attributes in all, and
      // every one of them is required.
      foreach (XElement XML in root.Element("Article").Elements("FX")) {
        // The initializer reads all sixteen attributes before Add runs. An FX element missing,
        // say, FX9 therefore throws before anything is added for it, and FX entries earlier in the
        // file are kept.
        G_DropCache.G.Article_Fx.Add(new DropFxCache {
          Group = XML.Attribute("Group").Value,
          FX1 = XML.Attribute("FX1").Value,
          FX2 = XML.Attribute("FX2").Value,
          FX3 = XML.Attribute("FX3").Value,
          FX4 = XML.Attribute("FX4").Value,
          FX5 = XML.Attribute("FX5").Value,
          FX6 = XML.Attribute("FX6").Value,
          FX7 = XML.Attribute("FX7").Value,
          FX8 = XML.Attribute("FX8").Value,
          FX9 = XML.Attribute("FX9").Value,
          FX10 = XML.Attribute("FX10").Value,
          FX11 = XML.Attribute("FX11").Value,
          FX12 = XML.Attribute("FX12").Value,
          FX13 = XML.Attribute("FX13").Value,
          FX14 = XML.Attribute("FX14").Value,
          FX15 = XML.Attribute("FX15").Value
        });
      }

      //IO
      foreach (XElement XML in root.Element("IO").Elements("Key")) {
        // IO is required like Component. It is read after Article, so a failure in any earlier
        // section leaves these lists empty.
        G_DropCache.G.IO_Key.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("IO").Elements("Function")) {
        G_DropCache.G.IO_Function.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("IO").Elements("Type")) {
        G_DropCache.G.IO_Type.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("IO").Elements("Note")) {
        G_DropCache.G.IO_Note.Add(XML.Value);
      }
      foreach (XElement XML in root.Element("IO").Elements("Comment")) {
        G_DropCache.G.IO_Comment.Add(XML.Value);
      }

      //Mark
      if (root.Element("Mark") != null) {
        // Mark is optional like Interface. Each Style element needs Name, Fill, Stroke,
        // Excel_Fill, Excel_Stroke and Style attributes. Four of them are parsed as colors under
        // the same ColorConverter rules as Communication.
        foreach (XElement XML in root.Element("Mark").Elements("Style")) {
          // Fill and Stroke are stored separately from Excel_Fill and Excel_Stroke, so the two
          // pairs can hold different colors; Style is kept as plain text. A bad color or a missing
          // attribute throws here. Because Mark is the last section, all earlier lists and the
          // styles before the failing one are kept, and only the failing style and those after it
          // are lost.
          G_DropCache.G.Mark_Style.Add(new DropMarkStyleCache {Name = XML.Attribute("Name").Value, Fill = (Color) ColorConverter.ConvertFromString(XML.Attribute("Fill").Value), Stroke = (Color) ColorConverter.ConvertFromString(XML.Attribute("Stroke").Value), Excel_Fill = (Color) ColorConverter.ConvertFromString(XML.Attribute("Excel_Fill").Value), Excel_Stroke = (Color) ColorConverter.ConvertFromString(XML.Attribute("Excel_Stroke").Value), Style = XML.Attribute("Style").Value});
        }
      }
    } catch { }
  }
}
