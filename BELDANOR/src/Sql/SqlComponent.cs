/*
 * Holds one node of a component tree as a flat set of string attributes plus seven typed child
 * lists, and converts that node and all its descendants to and from XML. The XElement constructor
 * reads every attribute and then recurses into each recognized child element. GetXElement walks
 * the same lists recursively to rebuild an element. Both constructors first run
 * InitializeDefaults, so the child lists exist and every scalar is non-null before anything is
 * read or written. The names used when reading match those used when writing, so an element from
 * GetXElement parses back into an equivalent object.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace BELDANOR.Sql
{
    /// <summary>
    /// Instances form a tree only through the seven lists, and nothing links a child back to its
    /// parent. An instance added to two lists, or twice to one list, is written once for each
    /// occurrence by GetXElement.
    /// </summary>
    public class SqlComponent
    {
        /// <summary>
        /// Yields an object whose strings are all empty, whose Pid is Guid.Empty and whose lists
        /// are empty. GetXElement can be called on it at once and returns an element carrying all
        /// 85 attributes and no children.
        /// </summary>
        public SqlComponent()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// The input must carry all 85 attributes: type, pid, uid, cid and x00 through x80.
        /// XElement.Attribute returns null for a missing name, so the .Value read then throws
        /// NullReferenceException. The element's own name is never checked, so any element name is
        /// accepted here.
        /// </summary>
        public SqlComponent(XElement input)
        {
            // Must run before the loops below, which Add into the lists; without it those lists
            // would still be null. The scalar defaults it sets are all overwritten by the reads
            // that follow.
            InitializeDefaults();

            // Values are copied verbatim, with no trimming, and an attribute present but empty
            // gives an empty string. Attribute lookup is case-sensitive, so "Type" or "X00" would
            // not match and would throw as if missing.
            this.Type = input.Attribute("type").Value;
            // new Guid(string) accepts several textual layouts, such as hyphenated, brace-wrapped
            // or plain digits, and throws FormatException on anything else. Because GetXElement
            // writes Pid.ToString(), a brace-wrapped upper-case value read here comes back lower
            // case, hyphenated and without braces.
            this.Pid = new Guid(input.Attribute("pid").Value);
            // Uid and Cid are taken as plain text, and no format is checked.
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
            this.X30 = input.Attribute("x30").Value;
            this.X31 = input.Attribute("x31").Value;
            this.X32 = input.Attribute("x32").Value;
            this.X33 = input.Attribute("x33").Value;
            this.X34 = input.Attribute("x34").Value;
            this.X35 = input.Attribute("x35").Value;
            this.X36 = input.Attribute("x36").Value;
            this.X37 = input.Attribute("x37").Value;
            this.X38 = input.Attribute("x38").Value;
            this.X39 = input.Attribute("x39").Value;
            this.X40 = input.Attribute("x40").Value;
            this.X41 = input.Attribute("x41").Value;
            this.X42 = input.Attribute("x42").Value;
            this.X43 = input.Attribute("x43").Value;
            this.X44 = input.Attribute("x44").Value;
            this.X45 = input.Attribute("x45").Value;
            this.X46 = input.Attribute("x46").Value;
            this.X47 = input.Attribute("x47").Value;
            this.X48 = input.Attribute("x48").Value;
            this.X49 = input.Attribute("x49").Value;
            this.X50 = input.Attribute("x50").Value;
            this.X51 = input.Attribute("x51").Value;
            this.X52 = input.Attribute("x52").Value;
            this.X53 = input.Attribute("x53").Value;
            this.X54 = input.Attribute("x54").Value;
            this.X55 = input.Attribute("x55").Value;
            this.X56 = input.Attribute("x56").Value;
            this.X57 = input.Attribute("x57").Value;
            this.X58 = input.Attribute("x58").Value;
            this.X59 = input.Attribute("x59").Value;
            this.X60 = input.Attribute("x60").Value;
            this.X61 = input.Attribute("x61").Value;
            this.X62 = input.Attribute("x62").Value;
            this.X63 = input.Attribute("x63").Value;
            this.X64 = input.Attribute("x64").Value;
            this.X65 = input.Attribute("x65").Value;
            this.X66 = input.Attribute("x66").Value;
            this.X67 = input.Attribute("x67").Value;
            this.X68 = input.Attribute("x68").Value;
            this.X69 = input.Attribute("x69").Value;
            this.X70 = input.Attribute("x70").Value;
            this.X71 = input.Attribute("x71").Value;
            this.X72 = input.Attribute("x72").Value;
            this.X73 = input.Attribute("x73").Value;
            this.X74 = input.Attribute("x74").Value;
            this.X75 = input.Attribute("x75").Value;
            this.X76 = input.Attribute("x76").Value;
            this.X77 = input.Attribute("x77").Value;
            this.X78 = input.Attribute("x78").Value;
            this.X79 = input.Attribute("x79").Value;
            this.X80 = input.Attribute("x80").Value;

            // Elements(name) yields only direct children with exactly that name, in document
            // order. Children with any other name are ignored here and so vanish when the object
            // is written back. Each child is parsed by this same constructor, so it must carry all
            // 85 attributes too. One bad descendant aborts the whole parse with an exception, and
            // no partial object is returned. Recursion depth equals the nesting depth of the XML.
            foreach (XElement y in input.Elements("datapoint"))
            {
                this.Datapoints.Add(new SqlComponent(y));
            }

            // Each of these loops fills one list from one element name. A child appears in exactly
            // one list, chosen by its element name alone.
            foreach (XElement y in input.Elements("wire"))
            {
                this.Wires.Add(new SqlComponent(y));
            }

            foreach (XElement y in input.Elements("interface"))
            {
                this.Interfaces.Add(new SqlComponent(y));
            }

            foreach (XElement y in input.Elements("port"))
            {
                this.Ports.Add(new SqlComponent(y));
            }

            foreach (XElement y in input.Elements("article"))
            {
                this.Articles.Add(new SqlComponent(y));
            }

            foreach (XElement y in input.Elements("additional"))
            {
                // The element name "additional" maps to AdditionalArticles. It must stay equal to
                // the name written in GetXElement, or these children would be dropped on the next
                // read.
                this.AdditionalArticles.Add(new SqlComponent(y));
            }

            foreach (XElement y in input.Elements("override"))
            {
                // Override children are parsed like any other node and may themselves hold any of
                // the seven child kinds.
                this.Overrides.Add(new SqlComponent(y));
            }
        }

        /// <summary>
        /// Builds a fresh element on each call and changes no state on this object. The caller
        /// picks the root's name, while children get fixed names by kind. Attributes are written in
        /// a fixed order, then children are grouped as datapoint, wire, interface, port, article,
        /// additional, override. Children that were interleaved in the input therefore come back
        /// grouped, though order within each kind is kept. Passing a string that is not a valid XML
        /// name throws when it converts to XName.
        /// </summary>
        public XElement GetXElement(string name)
        {
            // The string name converts implicitly to an XName with no namespace.
            XElement output = new XElement(name);

            // ToString on a string returns the same string, so a null Type throws
            // NullReferenceException here. For the other attributes, the XAttribute constructor
            // rejects a null value with ArgumentNullException. Every string property must
            // therefore be non-null when this runs, while an empty string is fine and writes an
            // empty attribute.
            output.Add(new XAttribute("type", this.Type.ToString()));
            // Guid.ToString() gives the 36-character lower-case hyphenated form, the same text PId
            // exposes.
            output.Add(new XAttribute("pid", this.Pid.ToString()));
            // Uid and Cid are written as stored. Together with type and pid, they make the four
            // named attributes that precede the x-series.
            output.Add(new XAttribute("uid", this.Uid));
            output.Add(new XAttribute("cid", this.Cid));
            // Each property is written to the attribute whose two-digit suffix matches its own,
            // mirroring the reads in the XElement constructor.
            output.Add(new XAttribute("x00", this.X00));
            output.Add(new XAttribute("x01", this.X01));
            output.Add(new XAttribute("x02", this.X02));
            output.Add(new XAttribute("x03", this.X03));
            output.Add(new XAttribute("x04", this.X04));
            output.Add(new XAttribute("x05", this.X05));
            output.Add(new XAttribute("x06", this.X06));
            output.Add(new XAttribute("x07", this.X07));
            output.Add(new XAttribute("x08", this.X08));
            output.Add(new XAttribute("x09", this.X09));
            output.Add(new XAttribute("x10", this.X10));
            output.Add(new XAttribute("x11", this.X11));
            output.Add(new XAttribute("x12", this.X12));
            output.Add(new XAttribute("x13", this.X13));
            output.Add(new XAttribute("x14", this.X14));
            output.Add(new XAttribute("x15", this.X15));
            output.Add(new XAttribute("x16", this.X16));
            output.Add(new XAttribute("x17", this.X17));
            output.Add(new XAttribute("x18", this.X18));
            output.Add(new XAttribute("x19", this.X19));
            output.Add(new XAttribute("x20", this.X20));
            output.Add(new XAttribute("x21", this.X21));
            output.Add(new XAttribute("x22", this.X22));
            output.Add(new XAttribute("x23", this.X23));
            output.Add(new XAttribute("x24", this.X24));
            output.Add(new XAttribute("x25", this.X25));
            output.Add(new XAttribute("x26", this.X26));
            output.Add(new XAttribute("x27", this.X27));
            output.Add(new XAttribute("x28", this.X28));
            output.Add(new XAttribute("x29", this.X29));
            output.Add(new XAttribute("x30", this.X30));
            output.Add(new XAttribute("x31", this.X31));
            output.Add(new XAttribute("x32", this.X32));
            output.Add(new XAttribute("x33", this.X33));
            output.Add(new XAttribute("x34", this.X34));
            output.Add(new XAttribute("x35", this.X35));
            output.Add(new XAttribute("x36", this.X36));
            output.Add(new XAttribute("x37", this.X37));
            output.Add(new XAttribute("x38", this.X38));
            output.Add(new XAttribute("x39", this.X39));
            output.Add(new XAttribute("x40", this.X40));
            output.Add(new XAttribute("x41", this.X41));
            output.Add(new XAttribute("x42", this.X42));
            output.Add(new XAttribute("x43", this.X43));
            output.Add(new XAttribute("x44", this.X44));
            output.Add(new XAttribute("x45", this.X45));
            output.Add(new XAttribute("x46", this.X46));
            output.Add(new XAttribute("x47", this.X47));
            output.Add(new XAttribute("x48", this.X48));
            output.Add(new XAttribute("x49", this.X49));
            output.Add(new XAttribute("x50", this.X50));
            output.Add(new XAttribute("x51", this.X51));
            output.Add(new XAttribute("x52", this.X52));
            output.Add(new XAttribute("x53", this.X53));
            output.Add(new XAttribute("x54", this.X54));
            output.Add(new XAttribute("x55", this.X55));
            output.Add(new XAttribute("x56", this.X56));
            output.Add(new XAttribute("x57", this.X57));
            output.Add(new XAttribute("x58", this.X58));
            output.Add(new XAttribute("x59", this.X59));
            output.Add(new XAttribute("x60", this.X60));
            output.Add(new XAttribute("x61", this.X61));
            output.Add(new XAttribute("x62", this.X62));
            output.Add(new XAttribute("x63", this.X63));
            output.Add(new XAttribute("x64", this.X64));
            output.Add(new XAttribute("x65", this.X65));
            output.Add(new XAttribute("x66", this.X66));
            output.Add(new XAttribute("x67", this.X67));
            output.Add(new XAttribute("x68", this.X68));
            output.Add(new XAttribute("x69", this.X69));
            output.Add(new XAttribute("x70", this.X70));
            output.Add(new XAttribute("x71", this.X71));
            output.Add(new XAttribute("x72", this.X72));
            output.Add(new XAttribute("x73", this.X73));
            output.Add(new XAttribute("x74", this.X74));
            output.Add(new XAttribute("x75", this.X75));
            output.Add(new XAttribute("x76", this.X76));
            output.Add(new XAttribute("x77", this.X77));
            output.Add(new XAttribute("x78", this.X78));
            output.Add(new XAttribute("x79", this.X79));
            // The 81 x-attributes plus the four above make 85, written every time even when empty.
            // That is what lets the reading constructor find each one it requires.
            output.Add(new XAttribute("x80", this.X80));

            // Each child's GetXElement builds its whole subtree before it is attached here. A null
            // list throws on the foreach, and a null entry throws when its method is called.
            foreach (SqlComponent y in this.Datapoints)
            {
                output.Add(y.GetXElement("datapoint"));
            }

            // The element name passed here must match the one the constructor looks for, or this
            // kind would not survive a round trip.
            foreach (SqlComponent y in this.Wires)
            {
                output.Add(y.GetXElement("wire"));
            }

            foreach (SqlComponent y in this.Interfaces)
            {
                output.Add(y.GetXElement("interface"));
            }

            foreach (SqlComponent y in this.Ports)
            {
                output.Add(y.GetXElement("port"));
            }

            foreach (SqlComponent y in this.Articles)
            {
                output.Add(y.GetXElement("article"));
            }

            foreach (SqlComponent y in this.AdditionalArticles)
            {
                output.Add(y.GetXElement("additional"));
            }

            // Because this loop runs last, override children always appear after every other child
            // kind in the output.
            foreach (SqlComponent y in this.Overrides)
            {
                output.Add(y.GetXElement("override"));
            }

            // The element returned has no parent, so the caller decides where to attach or save
            // it.
            return output;
        }

        /// <summary>
        /// Runs at the start of both constructors and resets every property. It gives each instance
        /// its own new lists, so no two objects ever share a child list through construction.
        /// </summary>
        private void InitializeDefaults()
        {
            // Empty strings rather than null keep GetXElement from throwing on an object that was
            // never filled.
            this.Type = "";
            // Guid.Empty is the default Pid for an object built without input.
            this.Pid = Guid.Empty;
            this.Uid = "";
            this.Cid = "";
            // The x-series defaults are empty strings for the same reason, and all of them are
            // overwritten when reading from XML.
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
            this.X30 = "";
            this.X31 = "";
            this.X32 = "";
            this.X33 = "";
            this.X34 = "";
            this.X35 = "";
            this.X36 = "";
            this.X37 = "";
            this.X38 = "";
            this.X39 = "";
            this.X40 = "";
            this.X41 = "";
            this.X42 = "";
            this.X43 = "";
            this.X44 = "";
            this.X45 = "";
            this.X46 = "";
            this.X47 = "";
            this.X48 = "";
            this.X49 = "";
            this.X50 = "";
            this.X51 = "";
            this.X52 = "";
            this.X53 = "";
            this.X54 = "";
            this.X55 = "";
            this.X56 = "";
            this.X57 = "";
            this.X58 = "";
            this.X59 = "";
            this.X60 = "";
            this.X61 = "";
            this.X62 = "";
            this.X63 = "";
            this.X64 = "";
            this.X65 = "";
            this.X66 = "";
            this.X67 = "";
            this.X68 = "";
            this.X69 = "";
            this.X70 = "";
            this.X71 = "";
            this.X72 = "";
            this.X73 = "";
            this.X74 = "";
            this.X75 = "";
            this.X76 = "";
            this.X77 = "";
            this.X78 = "";
            this.X79 = "";
            this.X80 = "";
            // The lists are created fresh here, and the XElement constructor appends parsed
            // children to them.
            this.Datapoints = new List<SqlComponent>();
            this.Wires = new List<SqlComponent>();
            this.Interfaces = new List<SqlComponent>();
            this.Ports = new List<SqlComponent>();
            this.Articles = new List<SqlComponent>();
            this.AdditionalArticles = new List<SqlComponent>();
            this.Overrides = new List<SqlComponent>();
        }

        // Properties
        public string Type { get; set; }
        /// <summary>
        /// Pid is held as a Guid, so malformed text fails while the object is being built, not
        /// later when it is written out.
        /// </summary>
        public Guid Pid { get; set; }
        /// <summary>
        /// Pid as text (Guid.ToString: lower case, hyphenated), as the project tree compares it.
        /// </summary>
        public string PId => Pid.ToString();
        /// <summary>
        /// Uid is kept as free text, read from and written to the uid attribute unchanged.
        /// </summary>
        public string Uid { get; set; }
        public string Cid { get; set; }
        /// <summary>
        /// X00 through X80 are opaque strings to this class. They are only copied between the
        /// properties and the attributes x00 through x80 by matching suffix.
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
        public string X30 { get; set; }
        public string X31 { get; set; }
        public string X32 { get; set; }
        public string X33 { get; set; }
        public string X34 { get; set; }
        public string X35 { get; set; }
        public string X36 { get; set; }
        public string X37 { get; set; }
        public string X38 { get; set; }
        public string X39 { get; set; }
        public string X40 { get; set; }
        public string X41 { get; set; }
        public string X42 { get; set; }
        public string X43 { get; set; }
        public string X44 { get; set; }
        public string X45 { get; set; }
        public string X46 { get; set; }
        public string X47 { get; set; }
        public string X48 { get; set; }
        public string X49 { get; set; }
        public string X50 { get; set; }
        public string X51 { get; set; }
        public string X52 { get; set; }
        public string X53 { get; set; }
        public string X54 { get; set; }
        public string X55 { get; set; }
        public string X56 { get; set; }
        public string X57 { get; set; }
        public string X58 { get; set; }
        public string X59 { get; set; }
        public string X60 { get; set; }
        public string X61 { get; set; }
        public string X62 { get; set; }
        public string X63 { get; set; }
        public string X64 { get; set; }
        public string X65 { get; set; }
        public string X66 { get; set; }
        public string X67 { get; set; }
        public string X68 { get; set; }
        public string X69 { get; set; }
        public string X70 { get; set; }
        public string X71 { get; set; }
        public string X72 { get; set; }
        public string X73 { get; set; }
        public string X74 { get; set; }
        public string X75 { get; set; }
        public string X76 { get; set; }
        public string X77 { get; set; }
        public string X78 { get; set; }
        public string X79 { get; set; }
        public string X80 { get; set; }

        /// <summary>
        /// Holds the "datapoint" children. Setters are public, so a caller may replace a list, but
        /// a null list makes GetXElement throw.
        /// </summary>
        public List<SqlComponent> Datapoints { get; set; }
        public List<SqlComponent> Wires { get; set; }
        public List<SqlComponent> Interfaces { get; set; }
        public List<SqlComponent> Ports { get; set; }
        public List<SqlComponent> Articles { get; set; }
        /// <summary>
        /// Holds the children read from and written as "additional" elements, not "article".
        /// </summary>
        public List<SqlComponent> AdditionalArticles { get; set; }
        /// <summary>
        /// Holds the "override" children, which are written last among the child groups.
        /// </summary>
        public List<SqlComponent> Overrides { get; set; }
    }
}
