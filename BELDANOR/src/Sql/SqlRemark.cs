/*
 * Holds one record made of a type string, a Guid, two more strings and thirty numbered string
 * slots, and converts it to and from a single XML element that stores every value as an attribute.
 * The parameterless constructor gives a record whose strings are all empty and whose Guid is
 * Guid.Empty, while the XElement constructor reads the values back from attributes. GetXElement
 * writes exactly the attributes that the XElement constructor reads, under the same names, so an
 * element it produces can be passed back in to rebuild the same values.
 */
using System;
using System.Xml.Linq;

namespace BELDANOR.Sql
{
	public class SqlRemark
	{
		public SqlRemark()
		{
			this.InitializeDefaults();
		}

		/// <summary>
		/// Every one of the thirty-four attributes must be present: Attribute returns null for a
		/// missing name, so the following .Value throws NullReferenceException and no object is
		/// produced. Extra attributes and child elements are ignored.
		/// </summary>
		public SqlRemark(XElement input)
		{
			this.InitializeDefaults();


			this.Type = input.Attribute("type").Value;
			// The Guid constructor throws FormatException if the text is not a recognised Guid
			// format; GetXElement writes the default hyphenated form, which this constructor
			// accepts.
			this.Pid = new Guid(input.Attribute("pid").Value);
			this.Uid = input.Attribute("uid").Value;
			this.Cid = input.Attribute("cid").Value;

			this.X00 = input.Attribute("x00").Value;
			this.X01 = input.Attribute("x01").Value;
			this.X02 = input.Attribute("x02").Value;
			this.X03 = input.Attribute("x03").Value;
			this.X04 = input.Attribute("x04").Value;
			this.X05 = input.Attribute("x05").Value;
			this.X06 = input.Attribute("x06").Value;
			this.X07 = input.Attribute("x07").Value;
			this.X08 = input.Attribute("x08").Value;
			this.X09 = input.Attribute("x09").Value;
			this.X10 = input.Attribute("x10").Value;
			this.X11 = input.Attribute("x11").Value;
			this.X12 = input.Attribute("x12").Value;
			this.X13 = input.Attribute("x13").Value;
			this.X14 = input.Attribute("x14").Value;
			this.X15 = input.Attribute("x15").Value;
			this.X16 = input.Attribute("x16").Value;
			this.X17 = input.Attribute("x17").Value;
			this.X18 = input.Attribute("x18").Value;
			this.X19 = input.Attribute("x19").Value;
			this.X20 = input.Attribute("x20").Value;
			this.X21 = input.Attribute("x21").Value;
			this.X22 = input.Attribute("x22").Value;
			this.X23 = input.Attribute("x23").Value;
			this.X24 = input.Attribute("x24").Value;
			this.X25 = input.Attribute("x25").Value;
			this.X26 = input.Attribute("x26").Value;
			this.X27 = input.Attribute("x27").Value;
			this.X28 = input.Attribute("x28").Value;
			this.X29 = input.Attribute("x29").Value;
		}

		/// <summary>
		/// The name argument becomes the element name through the implicit conversion to XName, so
		/// it must be a valid XML name. Attributes are added in a fixed order: type, pid, uid and
		/// cid, then x00 through x29.
		/// </summary>
		public XElement GetXElement(string name)
		{
			XElement item = new XElement(name);
			// XAttribute throws ArgumentNullException on a null value, so a null string property
			// makes this method fail instead of skipping that attribute. A null Type fails even
			// earlier, on its ToString call.
			item.Add(new XAttribute("type", this.Type.ToString()));
			item.Add(new XAttribute("pid", this.Pid.ToString()));
			item.Add(new XAttribute("uid", this.Uid));
			item.Add(new XAttribute("cid", this.Cid));

			item.Add(new XAttribute("x00", this.X00));
			item.Add(new XAttribute("x01", this.X01));
			item.Add(new XAttribute("x02", this.X02));
			item.Add(new XAttribute("x03", this.X03));
			item.Add(new XAttribute("x04", this.X04));
			item.Add(new XAttribute("x05", this.X05));
			item.Add(new XAttribute("x06", this.X06));
			item.Add(new XAttribute("x07", this.X07));
			item.Add(new XAttribute("x08", this.X08));
			item.Add(new XAttribute("x09", this.X09));
			item.Add(new XAttribute("x10", this.X10));
			item.Add(new XAttribute("x11", this.X11));
			item.Add(new XAttribute("x12", this.X12));
			item.Add(new XAttribute("x13", this.X13));
			item.Add(new XAttribute("x14", this.X14));
			item.Add(new XAttribute("x15", this.X15));
			item.Add(new XAttribute("x16", this.X16));
			item.Add(new XAttribute("x17", this.X17));
			item.Add(new XAttribute("x18", this.X18));
			item.Add(new XAttribute("x19", this.X19));
			item.Add(new XAttribute("x20", this.X20));
			item.Add(new XAttribute("x21", this.X21));
			item.Add(new XAttribute("x22", this.X22));
			item.Add(new XAttribute("x23", this.X23));
			item.Add(new XAttribute("x24", this.X24));
			item.Add(new XAttribute("x25", this.X25));
			item.Add(new XAttribute("x26", this.X26));
			item.Add(new XAttribute("x27", this.X27));
			item.Add(new XAttribute("x28", this.X28));
			item.Add(new XAttribute("x29", this.X29));
			return item;
		}

		/// <summary>
		/// Gives every string a non-null starting value, so that GetXElement can run on a record
		/// built by the parameterless constructor without hitting a null attribute value.
		/// </summary>
		private void InitializeDefaults()
		{
			this.Type = "";
			this.Pid = Guid.Empty;
			this.Uid = "";
			this.Cid = "";

			this.X00 = "";
			this.X01 = "";
			this.X02 = "";
			this.X03 = "";
			this.X04 = "";
			this.X05 = "";
			this.X06 = "";
			this.X07 = "";
			this.X08 = "";
			this.X09 = "";
			this.X10 = "";
			this.X11 = "";
			this.X12 = "";
			this.X13 = "";
			this.X14 = "";
			this.X15 = "";
			this.X16 = "";
			this.X17 = "";
			this.X18 = "";
			this.X19 = "";
			this.X20 = "";
			this.X21 = "";
			this.X22 = "";
			this.X23 = "";
			this.X24 = "";
			this.X25 = "";
			this.X26 = "";
			this.X27 = "";
			this.X28 = "";
			this.X29 = "";
		}

		#region Property

		public string Type { get; set; }
		public Guid Pid { get; set; }
		public string Uid { get; set; }
		public string Cid { get; set; }

		/// <summary>
		/// Each X property maps one-to-one to the attribute whose name is a lowercase x followed by
		/// the same two digits, in both the constructor and GetXElement.
		/// </summary>
		public string X00 { get; set; }
		public string X01 { get; set; }
		public string X02 { get; set; }
		public string X03 { get; set; }
		public string X04 { get; set; }
		public string X05 { get; set; }
		public string X06 { get; set; }
		public string X07 { get; set; }
		public string X08 { get; set; }
		public string X09 { get; set; }
		public string X10 { get; set; }
		public string X11 { get; set; }
		public string X12 { get; set; }
		public string X13 { get; set; }
		public string X14 { get; set; }
		public string X15 { get; set; }
		public string X16 { get; set; }
		public string X17 { get; set; }
		public string X18 { get; set; }
		public string X19 { get; set; }
		public string X20 { get; set; }
		public string X21 { get; set; }
		public string X22 { get; set; }
		public string X23 { get; set; }
		public string X24 { get; set; }
		public string X25 { get; set; }
		public string X26 { get; set; }
		public string X27 { get; set; }
		public string X28 { get; set; }
		public string X29 { get; set; }

		#endregion Property
	}
}
