/*
 * Builds one XML document from the page's dropdown value lists and writes it to a Dropdown.config
 * file. The root holds seven sections in fixed order: Component, Article, Wire, Interface,
 * Datapoint, IO and Mark. Most lists become one child element per entry, with the entry's Value as
 * text. The Article FX, Datapoint Communication and Mark Style lists store their fields as
 * attributes instead. The target is the server resource path when a config file already exists
 * there, and the local resource path otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace BELDANOR.Docks
{
	public partial class DropDown : System.Windows.Controls.Page
	{
		#region Varialben

		#endregion Varialben

		/// <summary>
		/// Reads every list in a fixed order and builds the whole tree in memory before a single
		/// Save call. It returns nothing and rethrows nothing, so a caller cannot tell a failed
		/// save from a successful one; the only signal is the message box. Each call writes the
		/// full set of lists again and replaces the earlier file, so entries removed from a list
		/// disappear from the file.
		/// </summary>
		public void Save_Data()
		{
			// Any exception, including a null list, a null attribute value or an unwritable path,
			// ends the save and is shown to the user in a message box. The file on disk stays as it was
			// only if the failure happened before Save was called.
			try
			{
				// Child order in the output follows the order of the loops below. For example, a
				// Component_Key list of two entries and a Component_Function list of one entry
				// give Key, Key, Function under Component. Entries of one list therefore stay
				// adjacent and keep their list order.
				System.Xml.Linq.XElement root = new System.Xml.Linq.XElement("Root");

				// Element names such as Key, Function, Mark, Note and Comment repeat across
				// sections. An element's meaning therefore comes from its parent section, not from
				// its own name. Duplicate values within a list are written as separate elements,
				// since nothing here filters them.
				System.Xml.Linq.XElement node_Component = new System.Xml.Linq.XElement("Component");
				foreach (DropCacheString item in this.Component_Key)
				{
					// The value becomes the element's text content. A null Value is ignored by
					// XElement and gives an empty Key element, unlike the attribute-based entries
					// further down, where a null throws.
					System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Key", item.Value);
					node_Component.Add(node);
				}
				foreach (DropCacheString item in this.Component_Function)
				{
					System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Function", item.Value);
					node_Component.Add(node);
				}
				foreach (DropCacheString item in this.Component_Installation)
				{
					System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Installation", item.Value);
					node_Component.Add(node);
				}
				foreach (DropCacheString item in this.Component_TechnicalSpecification)
				{
					System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("TechnicalSpecification", item.Value);
					node_Component.Add(node);
				}
				foreach (DropCacheString item in this.Component_Level)
				{
					System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Level", item.Value);
					node_Component.Add(node);
				}
				foreach (DropCacheString item in this.Component_Room)
				{
					System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Room", item.Value);
					node_Component.Add(node);
				}
				foreach (DropCacheString item in this.Component_Segment)
				{
					System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Segment", item.Value);
					node_Component.Add(node);
				}
				foreach (DropCacheString item in this.Component_Engraved)
				{
					System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Engraved", item.Value);
					node_Component.Add(node);
				}
				foreach (DropCacheString item in this.Component_Mark)
				{
					System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Mark", item.Value);
					node_Component.Add(node);
				}
				foreach (DropCacheString item in this.Component_FunctionPlace)
				{
					System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("FunctionPlace", item.Value);
					node_Component.Add(node);
				}
				foreach (DropCacheString item in this.Component_Symbol)
				{
					System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Symbol", item.Value);
					node_Component.Add(node);
				}
				// The section is attached to the root only after all its children are added. The
				// later sections sit in bare brace blocks, so each block's locals go out of scope
				// at its closing brace and a name can be declared again in the next block.
				root.Add(node_Component);

				{
					// Article uses the same one-element-per-entry layout for its eleven string
					// lists. It then appends one FX element per DropFxCache entry, after all the
					// string entries.
					System.Xml.Linq.XElement node_Article = new System.Xml.Linq.XElement("Article");
					foreach (DropCacheString item in this.Article_Group)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Group", item.Value);
						node_Article.Add(node);
					}
					foreach (DropCacheString item in this.Article_Unit)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Unit", item.Value);
						node_Article.Add(node);
					}
					foreach (DropCacheString item in this.Article_Manufacturer_Long)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Manufacturer_Long", item.Value);
						node_Article.Add(node);
					}
					foreach (DropCacheString item in this.Article_Manufacturer_Short)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Manufacturer_Short", item.Value);
						node_Article.Add(node);
					}
					foreach (DropCacheString item in this.Article_Supplier)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Supplier", item.Value);
						node_Article.Add(node);
					}
					foreach (DropCacheString item in this.Article_Tender_Type)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Tender_Type", item.Value);
						node_Article.Add(node);
					}
					foreach (DropCacheString item in this.Article_Tender_Group)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Tender_Group", item.Value);
						node_Article.Add(node);
					}
					foreach (DropCacheString item in this.Article_File_Function)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("File_Function", item.Value);
						node_Article.Add(node);
					}
					foreach (DropCacheString item in this.Article_Note)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Note", item.Value);
						node_Article.Add(node);
					}
					foreach (DropCacheString item in this.Article_Comment)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Comment", item.Value);
						node_Article.Add(node);
					}
					foreach (DropCacheString item in this.Article_Mark)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Mark", item.Value);
						node_Article.Add(node);
					}
					foreach (DropFxCache item in this.Article_Fx)
					{
						// The empty string content makes the element non-empty, so it is written
						// with an explicit end tag rather than as a self-closing tag. Each FX
						// entry carries sixteen attributes: Group and FX1 through FX15, in that
						// order. Any null among them makes the XAttribute constructor throw, which
						// aborts the whole save.
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("FX", "",
							new System.Xml.Linq.XAttribute("Group", item.Group),
							new System.Xml.Linq.XAttribute("FX1", item.FX1),
							new System.Xml.Linq.XAttribute("FX2", item.FX2),
							new System.Xml.Linq.XAttribute("FX3", item.FX3),
							new System.Xml.Linq.XAttribute("FX4", item.FX4),
							new System.Xml.Linq.XAttribute("FX5", item.FX5),
							new System.Xml.Linq.XAttribute("FX6", item.FX6),
							new System.Xml.Linq.XAttribute("FX7", item.FX7),
							new System.Xml.Linq.XAttribute("FX8", item.FX8),
							new System.Xml.Linq.XAttribute("FX9", item.FX9),
							new System.Xml.Linq.XAttribute("FX10", item.FX10),
							new System.Xml.Linq.XAttribute("FX11", item.FX11),
							new System.Xml.Linq.XAttribute("FX12", item.FX12),
							new System.Xml.Linq.XAttribute("FX13", item.FX13),
							new System.Xml.Linq.XAttribute("FX14", item.FX14),
							new System.Xml.Linq.XAttribute("FX15", item.FX15)
);
						// Every FX entry is added even if all sixteen of its fields are empty
						// strings; empty entries are not skipped.
						node_Article.Add(node);
					}
					root.Add(node_Article);
				}

				{
					// Wire holds nine string lists, written as Key, Function, Type, Gauge,
					// Startpoint, Voltage, Mark, Note and Comment elements, in that order.
					System.Xml.Linq.XElement node_Wire = new System.Xml.Linq.XElement("Wire");
					foreach (DropCacheString item in this.Wire_Key)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Key", item.Value);
						node_Wire.Add(node);
					}
					foreach (DropCacheString item in this.Wire_Function)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Function", item.Value);
						node_Wire.Add(node);
					}
					foreach (DropCacheString item in this.Wire_Type)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Type", item.Value);
						node_Wire.Add(node);
					}
					foreach (DropCacheString item in this.Wire_Gauge)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Gauge", item.Value);
						node_Wire.Add(node);
					}
					foreach (DropCacheString item in this.Wire_Startpoint)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Startpoint", item.Value);
						node_Wire.Add(node);
					}
					foreach (DropCacheString item in this.Wire_Voltage)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Voltage", item.Value);
						node_Wire.Add(node);
					}
					foreach (DropCacheString item in this.Wire_Mark)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Mark", item.Value);
						node_Wire.Add(node);
					}
					foreach (DropCacheString item in this.Wire_Note)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Note", item.Value);
						node_Wire.Add(node);
					}
					foreach (DropCacheString item in this.Wire_Comment)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Comment", item.Value);
						node_Wire.Add(node);
					}
					root.Add(node_Wire);
				}

				{
					// Interface has the most lists, seventeen, all plain string entries. Moving a
					// loop changes only the element order inside this section, not the set of
					// elements written.
					System.Xml.Linq.XElement node_Interface = new System.Xml.Linq.XElement("Interface");
					foreach (DropCacheString item in this.Interface_Key)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Key", item.Value);
						node_Interface.Add(node);
					}
					foreach (DropCacheString item in this.Interface_Alias)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Alias", item.Value);
						node_Interface.Add(node);
					}
					foreach (DropCacheString item in this.Interface_Type)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Type", item.Value);
						node_Interface.Add(node);
					}
					foreach (DropCacheString item in this.Interface_Protocol)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Protocol", item.Value);
						node_Interface.Add(node);
					}
					foreach (DropCacheString item in this.Interface_Address)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Address", item.Value);
						node_Interface.Add(node);
					}
					foreach (DropCacheString item in this.Interface_HardwareAddress)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("HardwareAddress", item.Value);
						node_Interface.Add(node);
					}
					foreach (DropCacheString item in this.Interface_Gateway)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Gateway", item.Value);
						node_Interface.Add(node);
					}
					foreach (DropCacheString item in this.Interface_Domainnamesystem)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Domainnamesystem", item.Value);
						node_Interface.Add(node);
					}
					foreach (DropCacheString item in this.Interface_Subnetmask)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Subnetmask", item.Value);
						node_Interface.Add(node);
					}
					foreach (DropCacheString item in this.Interface_Group)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Group", item.Value);
						node_Interface.Add(node);
					}
					foreach (DropCacheString item in this.Interface_Tag)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Tag", item.Value);
						node_Interface.Add(node);
					}
					foreach (DropCacheString item in this.Interface_Options)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Options", item.Value);
						node_Interface.Add(node);
					}
					foreach (DropCacheString item in this.Interface_Ports)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Ports", item.Value);
						node_Interface.Add(node);
					}
					foreach (DropCacheString item in this.Interface_Login)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Login", item.Value);
						node_Interface.Add(node);
					}
					foreach (DropCacheString item in this.Interface_Mark)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Mark", item.Value);
						node_Interface.Add(node);
					}
					foreach (DropCacheString item in this.Interface_Note)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Note", item.Value);
						node_Interface.Add(node);
					}
					foreach (DropCacheString item in this.Interface_Comment)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Comment", item.Value);
						node_Interface.Add(node);
					}
					root.Add(node_Interface);
				}

				{
					// Datapoint writes nine string lists first, then one Communication element per
					// DropCommunicationCache entry at the end of the section.
					System.Xml.Linq.XElement node_Datapoint = new System.Xml.Linq.XElement("Datapoint");
					foreach (DropCacheString item in this.Datapoint_Key)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Key", item.Value);
						node_Datapoint.Add(node);
					}
					foreach (DropCacheString item in this.Datapoint_Function)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Function", item.Value);
						node_Datapoint.Add(node);
					}
					foreach (DropCacheString item in this.Datapoint_FunctionShort)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("FunctionShort", item.Value);
						node_Datapoint.Add(node);
					}
					foreach (DropCacheString item in this.Datapoint_FunctionLong)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("FunctionLong", item.Value);
						node_Datapoint.Add(node);
					}
					foreach (DropCacheString item in this.Datapoint_Signal)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Signal", item.Value);
						node_Datapoint.Add(node);
					}
					foreach (DropCacheString item in this.Datapoint_Note)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Note", item.Value);
						node_Datapoint.Add(node);
					}
					foreach (DropCacheString item in this.Datapoint_Comment)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Comment", item.Value);
						node_Datapoint.Add(node);
					}
					foreach (DropCacheString item in this.Datapoint_Mark)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Mark", item.Value);
						node_Datapoint.Add(node);
					}
					foreach (DropCacheString item in this.Datapoint_FunctionNote)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("FunctionNote", item.Value);
						node_Datapoint.Add(node);
					}
					foreach (DropCommunicationCache item in this.Datapoint_Communication)
					{
						// Communication has no text content and three attributes: Name, Color and
						// Function. The Color value is written as whatever string XAttribute makes
						// of it, with no conversion here.
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Communication",
							new System.Xml.Linq.XAttribute("Name", item.Name),
							new System.Xml.Linq.XAttribute("Color", item.Color),
							new System.Xml.Linq.XAttribute("Function", item.Function)
);
						// As with FX, a null Name, Color or Function throws before this Add and
						// ends the save.
						node_Datapoint.Add(node);
					}
					root.Add(node_Datapoint);
				}

				{
					// The node_Wire here is a new local in this block's scope. It holds the IO
					// element, not the Wire section built earlier, which was already attached to
					// the root.
					System.Xml.Linq.XElement node_Wire = new System.Xml.Linq.XElement("IO");
					foreach (DropCacheString item in this.IO_Key)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Key", item.Value);
						node_Wire.Add(node);
					}
					foreach (DropCacheString item in this.IO_Function)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Function", item.Value);
						node_Wire.Add(node);
					}
					foreach (DropCacheString item in this.IO_Type)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Type", item.Value);
						node_Wire.Add(node);
					}
					foreach (DropCacheString item in this.IO_Note)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Note", item.Value);
						node_Wire.Add(node);
					}
					foreach (DropCacheString item in this.IO_Comment)
					{
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Comment", item.Value);
						node_Wire.Add(node);
					}
					root.Add(node_Wire);
				}

				{
					// Mark contains only Style elements, one per DropMarkStyleCache entry, with no
					// text content.
					System.Xml.Linq.XElement node_Wire = new System.Xml.Linq.XElement("Mark");
					foreach (DropMarkStyleCache item in this.Mark_Style)
					{
						// Six attributes are written per style: Name, Fill, Stroke, Excel_Fill,
						// Excel_Stroke and Style. The Style attribute sits inside an element also
						// named Style; readers of the file must tell the two apart by whether they
						// want the attribute or the element.
						System.Xml.Linq.XElement node = new System.Xml.Linq.XElement("Style",
							new System.Xml.Linq.XAttribute("Name", item.Name),
							new System.Xml.Linq.XAttribute("Fill", item.Fill),
							new System.Xml.Linq.XAttribute("Stroke", item.Stroke),
							new System.Xml.Linq.XAttribute("Excel_Fill", item.Excel_Fill),
							new System.Xml.Linq.XAttribute("Excel_Stroke", item.Excel_Stroke),
							new System.Xml.Linq.XAttribute("Style", item.Style)
);
						// A style whose fields are all empty is still written; nothing here checks
						// for duplicate names.
						node_Wire.Add(node);
					}
					root.Add(node_Wire);
				}
				// The server copy is chosen only when the file itself exists there. An existing
				// server folder without the file is not enough. For example, on a first save with
				// no server Dropdown.config, the file goes to the local path even if the server
				// System folder exists. After a server copy exists, every save overwrites it, and
				// the local file is left unchanged. Paths are built by appending a backslash
				// segment to each base path.
				if (System.IO.File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Dropdown.config"))
				{
					// XElement.Save replaces the existing file's contents with the newly built
					// tree.
					root.Save(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Dropdown.config");
				}
				else
				{
					// The local path is used without checking that the System folder exists. If it
					// is missing, Save throws and the catch shows the error, so nothing is
					// written.
					root.Save(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Dropdown.config");
				}
			}
			catch (Exception ex)
			{
				// Only the exception message is shown, with the file name as the caption, and the
				// method then returns normally. No retry happens and no fallback to the other path
				// is tried.
				MessageBox.Show(ex.Message, "Dropdown.config", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}
	}
}
