using System;
using System.Xml.Linq;
using BELDANOR.Enums;

namespace BELDANOR.Sql
{
    /// <summary>
    /// The XElement form of a tree item, as the other Sql rows have it (copy and paste of rooms):
    /// attributes type, pid, uid, name, description and x00 to x60, sub-items as child elements
    /// "item".
    /// </summary>
    public partial class SqlItem
    {
        /// <summary>
        /// Reads an element written by GetXElement; a missing attribute reads as empty text.
        /// </summary>
        public SqlItem(XElement input)
        {
            InitializeDefaults();
            this.Type = (xItem)Enum.Parse(typeof(xItem), input.Attribute("type").Value);
            this.Pid = new Guid(input.Attribute("pid").Value);
            this.Uid = new Guid(input.Attribute("uid").Value);
            this.Name = input.Attribute("name")?.Value ?? "";
            this.Description = input.Attribute("description")?.Value ?? "";
            this.X00 = input.Attribute("x00")?.Value ?? "";
            this.X01 = input.Attribute("x01")?.Value ?? "";
            this.X02 = input.Attribute("x02")?.Value ?? "";
            this.X03 = input.Attribute("x03")?.Value ?? "";
            this.X04 = input.Attribute("x04")?.Value ?? "";
            this.X05 = input.Attribute("x05")?.Value ?? "";
            this.X06 = input.Attribute("x06")?.Value ?? "";
            this.X07 = input.Attribute("x07")?.Value ?? "";
            this.X08 = input.Attribute("x08")?.Value ?? "";
            this.X09 = input.Attribute("x09")?.Value ?? "";
            this.X10 = input.Attribute("x10")?.Value ?? "";
            this.X11 = input.Attribute("x11")?.Value ?? "";
            this.X12 = input.Attribute("x12")?.Value ?? "";
            this.X13 = input.Attribute("x13")?.Value ?? "";
            this.X14 = input.Attribute("x14")?.Value ?? "";
            this.X15 = input.Attribute("x15")?.Value ?? "";
            this.X16 = input.Attribute("x16")?.Value ?? "";
            this.X17 = input.Attribute("x17")?.Value ?? "";
            this.X18 = input.Attribute("x18")?.Value ?? "";
            this.X19 = input.Attribute("x19")?.Value ?? "";
            this.X20 = input.Attribute("x20")?.Value ?? "";
            this.X21 = input.Attribute("x21")?.Value ?? "";
            this.X22 = input.Attribute("x22")?.Value ?? "";
            this.X23 = input.Attribute("x23")?.Value ?? "";
            this.X24 = input.Attribute("x24")?.Value ?? "";
            this.X25 = input.Attribute("x25")?.Value ?? "";
            this.X26 = input.Attribute("x26")?.Value ?? "";
            this.X27 = input.Attribute("x27")?.Value ?? "";
            this.X28 = input.Attribute("x28")?.Value ?? "";
            this.X29 = input.Attribute("x29")?.Value ?? "";
            this.X30 = input.Attribute("x30")?.Value ?? "";
            this.X31 = input.Attribute("x31")?.Value ?? "";
            this.X32 = input.Attribute("x32")?.Value ?? "";
            this.X33 = input.Attribute("x33")?.Value ?? "";
            this.X34 = input.Attribute("x34")?.Value ?? "";
            this.X35 = input.Attribute("x35")?.Value ?? "";
            this.X36 = input.Attribute("x36")?.Value ?? "";
            this.X37 = input.Attribute("x37")?.Value ?? "";
            this.X38 = input.Attribute("x38")?.Value ?? "";
            this.X39 = input.Attribute("x39")?.Value ?? "";
            this.X40 = input.Attribute("x40")?.Value ?? "";
            this.X41 = input.Attribute("x41")?.Value ?? "";
            this.X42 = input.Attribute("x42")?.Value ?? "";
            this.X43 = input.Attribute("x43")?.Value ?? "";
            this.X44 = input.Attribute("x44")?.Value ?? "";
            this.X45 = input.Attribute("x45")?.Value ?? "";
            this.X46 = input.Attribute("x46")?.Value ?? "";
            this.X47 = input.Attribute("x47")?.Value ?? "";
            this.X48 = input.Attribute("x48")?.Value ?? "";
            this.X49 = input.Attribute("x49")?.Value ?? "";
            this.X50 = input.Attribute("x50")?.Value ?? "";
            this.X51 = input.Attribute("x51")?.Value ?? "";
            this.X52 = input.Attribute("x52")?.Value ?? "";
            this.X53 = input.Attribute("x53")?.Value ?? "";
            this.X54 = input.Attribute("x54")?.Value ?? "";
            this.X55 = input.Attribute("x55")?.Value ?? "";
            this.X56 = input.Attribute("x56")?.Value ?? "";
            this.X57 = input.Attribute("x57")?.Value ?? "";
            this.X58 = input.Attribute("x58")?.Value ?? "";
            this.X59 = input.Attribute("x59")?.Value ?? "";
            this.X60 = input.Attribute("x60")?.Value ?? "";

            foreach (XElement y in input.Elements("item"))
            {
                this.SubItems.Add(new SqlItem(y));
            }
        }

        public XElement GetXElement(string name)
        {
            XElement output = new XElement(name);
            output.Add(new XAttribute("type", this.Type.ToString()));
            output.Add(new XAttribute("pid", this.Pid.ToString()));
            output.Add(new XAttribute("uid", this.Uid.ToString()));
            output.Add(new XAttribute("name", this.Name ?? ""));
            output.Add(new XAttribute("description", this.Description ?? ""));
            output.Add(new XAttribute("x00", this.X00 ?? ""));
            output.Add(new XAttribute("x01", this.X01 ?? ""));
            output.Add(new XAttribute("x02", this.X02 ?? ""));
            output.Add(new XAttribute("x03", this.X03 ?? ""));
            output.Add(new XAttribute("x04", this.X04 ?? ""));
            output.Add(new XAttribute("x05", this.X05 ?? ""));
            output.Add(new XAttribute("x06", this.X06 ?? ""));
            output.Add(new XAttribute("x07", this.X07 ?? ""));
            output.Add(new XAttribute("x08", this.X08 ?? ""));
            output.Add(new XAttribute("x09", this.X09 ?? ""));
            output.Add(new XAttribute("x10", this.X10 ?? ""));
            output.Add(new XAttribute("x11", this.X11 ?? ""));
            output.Add(new XAttribute("x12", this.X12 ?? ""));
            output.Add(new XAttribute("x13", this.X13 ?? ""));
            output.Add(new XAttribute("x14", this.X14 ?? ""));
            output.Add(new XAttribute("x15", this.X15 ?? ""));
            output.Add(new XAttribute("x16", this.X16 ?? ""));
            output.Add(new XAttribute("x17", this.X17 ?? ""));
            output.Add(new XAttribute("x18", this.X18 ?? ""));
            output.Add(new XAttribute("x19", this.X19 ?? ""));
            output.Add(new XAttribute("x20", this.X20 ?? ""));
            output.Add(new XAttribute("x21", this.X21 ?? ""));
            output.Add(new XAttribute("x22", this.X22 ?? ""));
            output.Add(new XAttribute("x23", this.X23 ?? ""));
            output.Add(new XAttribute("x24", this.X24 ?? ""));
            output.Add(new XAttribute("x25", this.X25 ?? ""));
            output.Add(new XAttribute("x26", this.X26 ?? ""));
            output.Add(new XAttribute("x27", this.X27 ?? ""));
            output.Add(new XAttribute("x28", this.X28 ?? ""));
            output.Add(new XAttribute("x29", this.X29 ?? ""));
            output.Add(new XAttribute("x30", this.X30 ?? ""));
            output.Add(new XAttribute("x31", this.X31 ?? ""));
            output.Add(new XAttribute("x32", this.X32 ?? ""));
            output.Add(new XAttribute("x33", this.X33 ?? ""));
            output.Add(new XAttribute("x34", this.X34 ?? ""));
            output.Add(new XAttribute("x35", this.X35 ?? ""));
            output.Add(new XAttribute("x36", this.X36 ?? ""));
            output.Add(new XAttribute("x37", this.X37 ?? ""));
            output.Add(new XAttribute("x38", this.X38 ?? ""));
            output.Add(new XAttribute("x39", this.X39 ?? ""));
            output.Add(new XAttribute("x40", this.X40 ?? ""));
            output.Add(new XAttribute("x41", this.X41 ?? ""));
            output.Add(new XAttribute("x42", this.X42 ?? ""));
            output.Add(new XAttribute("x43", this.X43 ?? ""));
            output.Add(new XAttribute("x44", this.X44 ?? ""));
            output.Add(new XAttribute("x45", this.X45 ?? ""));
            output.Add(new XAttribute("x46", this.X46 ?? ""));
            output.Add(new XAttribute("x47", this.X47 ?? ""));
            output.Add(new XAttribute("x48", this.X48 ?? ""));
            output.Add(new XAttribute("x49", this.X49 ?? ""));
            output.Add(new XAttribute("x50", this.X50 ?? ""));
            output.Add(new XAttribute("x51", this.X51 ?? ""));
            output.Add(new XAttribute("x52", this.X52 ?? ""));
            output.Add(new XAttribute("x53", this.X53 ?? ""));
            output.Add(new XAttribute("x54", this.X54 ?? ""));
            output.Add(new XAttribute("x55", this.X55 ?? ""));
            output.Add(new XAttribute("x56", this.X56 ?? ""));
            output.Add(new XAttribute("x57", this.X57 ?? ""));
            output.Add(new XAttribute("x58", this.X58 ?? ""));
            output.Add(new XAttribute("x59", this.X59 ?? ""));
            output.Add(new XAttribute("x60", this.X60 ?? ""));

            foreach (SqlItem y in this.SubItems)
            {
                output.Add(y.GetXElement("item"));
            }
            return output;
        }
    }
}
