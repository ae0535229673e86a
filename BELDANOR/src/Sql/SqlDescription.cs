/*
 * Holds one flat record (a type string, a Guid, two ids and thirty free-form strings X00 to X29)
 * and converts it to and from a single XML element whose attributes carry the same names in lower
 * case. Both constructors first set every property to an empty value. The XML constructor then
 * overwrites each one from its attribute, and GetXElement writes them back in the same order under
 * an element name the caller picks. Values written by GetXElement are read back unchanged by the
 * XML constructor, so the two must keep the same attribute names.
 */
using System;
using System.Xml.Linq;

namespace BELDANOR.Sql
{
    public class SqlDescription
    {
        /******************************************************************************
         * Constructors
         ******************************************************************************/

        public SqlDescription()
        {
            // Leaves every string property empty rather than null, which GetXElement needs because
            // an XAttribute cannot be built with a null value.
            InitializeDefaults();
        }

        /// <summary>
        /// Requires all 34 attributes (type, pid, uid, cid and x00 to x29) to be present. Attribute
        /// returns null for a missing name, so the following .Value throws a NullReferenceException
        /// and no object is built. Attributes not in this list are ignored, as are child elements.
        /// </summary>
        public SqlDescription(XElement input)
        {
            InitializeDefaults();

            // Type is kept as raw text, so any attribute value, including an empty one, is
            // accepted.
            Type = input.Attribute("type").Value;
            // The pid text must be in a format the Guid(string) constructor accepts, such as the
            // hyphenated form that Pid.ToString() writes in GetXElement; anything else throws a
            // FormatException.
            Pid = new Guid(input.Attribute("pid").Value);
            Uid = input.Attribute("uid").Value;
            Cid = input.Attribute("cid").Value;
            X00 = input.Attribute("x00").Value;
            X01 = input.Attribute("x01").Value;
            X02 = input.Attribute("x02").Value;
            X03 = input.Attribute("x03").Value;
            X04 = input.Attribute("x04").Value;
            X05 = input.Attribute("x05").Value;
            X06 = input.Attribute("x06").Value;
            X07 = input.Attribute("x07").Value;
            X08 = input.Attribute("x08").Value;
            X09 = input.Attribute("x09").Value;
            X10 = input.Attribute("x10").Value;
            X11 = input.Attribute("x11").Value;
            X12 = input.Attribute("x12").Value;
            X13 = input.Attribute("x13").Value;
            X14 = input.Attribute("x14").Value;
            X15 = input.Attribute("x15").Value;
            X16 = input.Attribute("x16").Value;
            X17 = input.Attribute("x17").Value;
            X18 = input.Attribute("x18").Value;
            X19 = input.Attribute("x19").Value;
            X20 = input.Attribute("x20").Value;
            X21 = input.Attribute("x21").Value;
            X22 = input.Attribute("x22").Value;
            X23 = input.Attribute("x23").Value;
            X24 = input.Attribute("x24").Value;
            X25 = input.Attribute("x25").Value;
            X26 = input.Attribute("x26").Value;
            X27 = input.Attribute("x27").Value;
            X28 = input.Attribute("x28").Value;
            X29 = input.Attribute("x29").Value;
        }

        /******************************************************************************
         * XML sub element
         ******************************************************************************/

        public XElement GetXElement(string name)
        {
            // The name must be a valid XML name or the XElement cannot be created. The result is a
            // new element not attached to any tree, carrying attributes only.
            XElement root = new XElement(name);
            // Each XAttribute throws ArgumentNullException if its property was set to null after
            // construction, so every property must stay non-null to be written.
            root.Add(new XAttribute("type", Type.ToString()));
            // Written in the default hyphenated Guid format, which the XML constructor parses back
            // to the same value.
            root.Add(new XAttribute("pid", Pid.ToString()));
            root.Add(new XAttribute("uid", Uid));
            root.Add(new XAttribute("cid", Cid));
            root.Add(new XAttribute("x00", X00));
            root.Add(new XAttribute("x01", X01));
            root.Add(new XAttribute("x02", X02));
            root.Add(new XAttribute("x03", X03));
            root.Add(new XAttribute("x04", X04));
            root.Add(new XAttribute("x05", X05));
            root.Add(new XAttribute("x06", X06));
            root.Add(new XAttribute("x07", X07));
            root.Add(new XAttribute("x08", X08));
            root.Add(new XAttribute("x09", X09));
            root.Add(new XAttribute("x10", X10));
            root.Add(new XAttribute("x11", X11));
            root.Add(new XAttribute("x12", X12));
            root.Add(new XAttribute("x13", X13));
            root.Add(new XAttribute("x14", X14));
            root.Add(new XAttribute("x15", X15));
            root.Add(new XAttribute("x16", X16));
            root.Add(new XAttribute("x17", X17));
            root.Add(new XAttribute("x18", X18));
            root.Add(new XAttribute("x19", X19));
            root.Add(new XAttribute("x20", X20));
            root.Add(new XAttribute("x21", X21));
            root.Add(new XAttribute("x22", X22));
            root.Add(new XAttribute("x23", X23));
            root.Add(new XAttribute("x24", X24));
            root.Add(new XAttribute("x25", X25));
            root.Add(new XAttribute("x26", X26));
            root.Add(new XAttribute("x27", X27));
            root.Add(new XAttribute("x28", X28));
            root.Add(new XAttribute("x29", X29));
            return root;
        }

        /******************************************************************************
         * Defaults
         ******************************************************************************/

        private void InitializeDefaults()
        {
            // Sets empty strings and Guid.Empty. In the XML constructor every one of these is
            // overwritten right afterwards.
            Type = "";
            Pid = Guid.Empty;
            Uid = "";
            Cid = "";
            X00 = "";
            X01 = "";
            X02 = "";
            X03 = "";
            X04 = "";
            X05 = "";
            X06 = "";
            X07 = "";
            X08 = "";
            X09 = "";
            X10 = "";
            X11 = "";
            X12 = "";
            X13 = "";
            X14 = "";
            X15 = "";
            X16 = "";
            X17 = "";
            X18 = "";
            X19 = "";
            X20 = "";
            X21 = "";
            X22 = "";
            X23 = "";
            X24 = "";
            X25 = "";
            X26 = "";
            X27 = "";
            X28 = "";
            X29 = "";
        }

        /// <summary>
        /// Free text, with no parsing or checks on either read or write.
        /// </summary>
        public string Type { get; set; }
        public Guid Pid { get; set; }
        public string Uid { get; set; }
        public string Cid { get; set; }
        /// <summary>
        /// X00 to X29 are thirty opaque string slots, each mapped one to one to the attribute of
        /// the same lower-case name.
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
    }
}
