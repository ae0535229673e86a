/*
 * Builds a tree of records from nested XML elements, deep-copies it, and writes it back as nested
 * XML elements named element. The XML constructor reads a fixed set of attributes into properties,
 * then recurses into every child element to fill SubElements. Clone and GetXElement walk the same
 * list recursively, so all three keep children in document order. SequenceOld and the three Helper
 * properties are not read from XML, not written to it and not copied by Clone, so a clone or a
 * reloaded element starts with SequenceOld 1 and null helpers.
 */
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.References;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace BELDANOR.Sql
{
    public class SqlElement
    {
        /******************************************************************************
         * Constructors
         ******************************************************************************/

        public SqlElement()
        {
            // Clone relies on this constructor. Its object initializer runs after
            // InitializeDefaults and overwrites every default except SequenceOld.
            InitializeDefaults();
        }

        /// <summary>
        /// Needs 62 attributes on the element: the eleven named ones plus x00 to x50. A missing one
        /// makes Attribute return null and .Value throw a NullReferenceException. Because children
        /// are parsed the same way, every descendant element needs all of them too.
        /// </summary>
        public SqlElement(XElement input)
        {
            // Must run before the child loop so that SubElements exists to Add into.
            InitializeDefaults();

            // Enum.Parse is case-sensitive here and accepts either a member name or a numeric
            // string. A name not in xType throws ArgumentException, while a numeric string is
            // taken even if no member has that value.
            Type = (xType)Enum.Parse(typeof(xType), input.Attribute("type").Value);

            // The pid text must be in a format Guid(string) accepts, such as the hyphenated form
            // GetXElement writes; otherwise a FormatException is thrown.
            Pid = new Guid(input.Attribute("pid").Value);
            Uid = input.Attribute("uid").Value;
            Cid = input.Attribute("cid").Value;
            Gid = input.Attribute("gid").Value;
            Name = input.Attribute("name").Value;
            Points = input.Attribute("points").Value;
            // Sequence is the only property converted through IntSerializer. GetXElement writes it
            // back as the int's decimal text.
            Sequence = IntSerializer.Deserialize(input.Attribute("sequence").Value);
            Combined = input.Attribute("combined").Value;
            Pins = input.Attribute("pins").Value;
            Ports = input.Attribute("ports").Value;

            // The x00 to x50 attributes are looked up by name, so their order inside the XML
            // element has no effect.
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
            X30 = input.Attribute("x30").Value;
            X31 = input.Attribute("x31").Value;
            X32 = input.Attribute("x32").Value;
            X33 = input.Attribute("x33").Value;
            X34 = input.Attribute("x34").Value;
            X35 = input.Attribute("x35").Value;
            X36 = input.Attribute("x36").Value;
            X37 = input.Attribute("x37").Value;
            X38 = input.Attribute("x38").Value;
            X39 = input.Attribute("x39").Value;
            X40 = input.Attribute("x40").Value;
            X41 = input.Attribute("x41").Value;
            X42 = input.Attribute("x42").Value;
            X43 = input.Attribute("x43").Value;
            X44 = input.Attribute("x44").Value;
            X45 = input.Attribute("x45").Value;
            X46 = input.Attribute("x46").Value;
            X47 = input.Attribute("x47").Value;
            X48 = input.Attribute("x48").Value;
            X49 = input.Attribute("x49").Value;
            X50 = input.Attribute("x50").Value;

            // Every child element is parsed whatever its element name, and recursion goes as deep
            // as the XML nests. Since GetXElement names every node element, a child read under
            // another name is written back as element.
            foreach (XElement childXElement in input.Elements())
            {
                SubElements.Add(new SqlElement(childXElement));
            }
        }

        /// <summary>
        /// Produces a deep copy. Copying Guid, int and enum values directly is enough, and so is
        /// sharing string references, since strings are immutable. The tree itself is rebuilt node
        /// by node, so changes to the copy's SubElements never reach the original.
        /// </summary>
        public SqlElement Clone()
        {
            // SubElements gets a fresh list here, replacing the one from the default constructor,
            // so the copy never shares the original's list.
            SqlElement newElement = new SqlElement
            {
                Type = this.Type,
                Pid = this.Pid,
                Uid = this.Uid,
                Cid = this.Cid,
                Gid = this.Gid,
                Name = this.Name,
                Points = this.Points,
                Sequence = this.Sequence,
                Combined = this.Combined,
                Pins = this.Pins,
                Ports = this.Ports,
                X00 = this.X00,
                X01 = this.X01,
                X02 = this.X02,
                X03 = this.X03,
                X04 = this.X04,
                X05 = this.X05,
                X06 = this.X06,
                X07 = this.X07,
                X08 = this.X08,
                X09 = this.X09,
                X10 = this.X10,
                X11 = this.X11,
                X12 = this.X12,
                X13 = this.X13,
                X14 = this.X14,
                X15 = this.X15,
                X16 = this.X16,
                X17 = this.X17,
                X18 = this.X18,
                X19 = this.X19,
                X20 = this.X20,
                X21 = this.X21,
                X22 = this.X22,
                X23 = this.X23,
                X24 = this.X24,
                X25 = this.X25,
                X26 = this.X26,
                X27 = this.X27,
                X28 = this.X28,
                X29 = this.X29,
                X30 = this.X30,
                X31 = this.X31,
                X32 = this.X32,
                X33 = this.X33,
                X34 = this.X34,
                X35 = this.X35,
                X36 = this.X36,
                X37 = this.X37,
                X38 = this.X38,
                X39 = this.X39,
                X40 = this.X40,
                X41 = this.X41,
                X42 = this.X42,
                X43 = this.X43,
                X44 = this.X44,
                X45 = this.X45,
                X46 = this.X46,
                X47 = this.X47,
                X48 = this.X48,
                X49 = this.X49,
                X50 = this.X50,
                SubElements = new List<SqlElement>()
            };

            // Each child is cloned recursively, in list order. A tree nested d levels deep makes d
            // nested Clone calls.
            foreach (SqlElement childElement in this.SubElements)
            {
                newElement.SubElements.Add(childElement.Clone());
            }

            return newElement;
        }

        /******************************************************************************
         * Object to XML
         ******************************************************************************/

        public XElement GetXElement()
        {
            // Attributes are added in the same order the constructor reads them. Any string
            // property set to null throws ArgumentNullException from XAttribute, so every node in
            // the tree must hold non-null strings.
            XElement root = new XElement("element");
            // Writes Type as its Enum.ToString text, which Enum.Parse in the XML constructor reads
            // back to the same value.
            root.Add(new XAttribute("type", Type.ToString()));
            root.Add(new XAttribute("pid", Pid.ToString()));
            root.Add(new XAttribute("uid", Uid));
            root.Add(new XAttribute("cid", Cid));
            root.Add(new XAttribute("gid", Gid));
            root.Add(new XAttribute("name", Name));
            root.Add(new XAttribute("points", Points));
            // The int is passed as an object, so XAttribute formats it as XML text; for example, 7
            // becomes "7".
            root.Add(new XAttribute("sequence", Sequence));
            root.Add(new XAttribute("combined", Combined));
            root.Add(new XAttribute("pins", Pins));
            root.Add(new XAttribute("ports", Ports));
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
            root.Add(new XAttribute("x30", X30));
            root.Add(new XAttribute("x31", X31));
            root.Add(new XAttribute("x32", X32));
            root.Add(new XAttribute("x33", X33));
            root.Add(new XAttribute("x34", X34));
            root.Add(new XAttribute("x35", X35));
            root.Add(new XAttribute("x36", X36));
            root.Add(new XAttribute("x37", X37));
            root.Add(new XAttribute("x38", X38));
            root.Add(new XAttribute("x39", X39));
            root.Add(new XAttribute("x40", X40));
            root.Add(new XAttribute("x41", X41));
            root.Add(new XAttribute("x42", X42));
            root.Add(new XAttribute("x43", X43));
            root.Add(new XAttribute("x44", X44));
            root.Add(new XAttribute("x45", X45));
            root.Add(new XAttribute("x46", X46));
            root.Add(new XAttribute("x47", X47));
            root.Add(new XAttribute("x48", X48));
            root.Add(new XAttribute("x49", X49));
            root.Add(new XAttribute("x50", X50));
            // Children are appended after the attributes, in SubElements order, each as its own
            // subtree built by this same method.
            foreach (SqlElement sub in SubElements)
            {
                root.Add(sub.GetXElement());
            }
            // The returned element is new and detached, so the caller can add it to any parent.
            return root;
        }

        /******************************************************************************
         * Defaults
         ******************************************************************************/

        private void InitializeDefaults()
        {
            // xType.x is the type every node gets when it is built without XML.
            Type = xType.x;
            Pid = Guid.Empty;
            Uid = "";
            Cid = "";
            Gid = "";
            Name = "";
            Points = "";
            Sequence = 0;

            // Old Sequence des Elements
            // Sortierung der Elemente in der Datei
            SequenceOld = 1;
            Combined = "";
            Pins = "";
            Ports = "";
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
            X30 = "";
            X31 = "";
            X32 = "";
            X33 = "";
            X34 = "";
            X35 = "";
            X36 = "";
            X37 = "";
            X38 = "";
            X39 = "";
            X40 = "";
            X41 = "";
            X42 = "";
            X43 = "";
            X44 = "";
            X45 = "";
            X46 = "";
            X47 = "";
            X48 = "";
            X49 = "";
            X50 = "";
            // Created here so both constructors can add children without a null check. GetXElement
            // and Clone also iterate this list without checking, so it must not be set to null.
            SubElements = new List<SqlElement>();
        }

        /// <summary>
        /// Read from and written as its enum text by the XML constructor and GetXElement.
        /// </summary>
        public xType Type { get; set; }

        /******************************************************************************
         * Database
         ******************************************************************************/

        public Guid Pid { get; set; }
        /// <summary>
        /// Uid, Cid and Gid are plain strings copied as they are, unlike Pid, which must hold a
        /// parseable Guid in the XML.
        /// </summary>
        public string Uid { get; set; }
        public string Cid { get; set; }
        public string Gid { get; set; }

        /// <summary>
        /// Name, Points, Combined, Pins and Ports are stored and written without any parsing or
        /// checks.
        /// </summary>
        public string Name { get; set; }
        public string Points { get; set; }
        /// <summary>
        /// Read through IntSerializer.Deserialize and written as decimal text; it is 0 for elements
        /// created without XML.
        /// </summary>
        public int Sequence { get; set; }
        /// <summary>
        /// SequenceOld starts at 1, not 0, so comparing it with Sequence on a new element shows a
        /// difference. (Kept from the copy in QUAVOLIA/Sql, whose exports sort by it.)
        /// </summary>
        public int SequenceOld { get; set; }
        public string Combined { get; set; }
        public string Pins { get; set; }
        public string Ports { get; set; }


        /// <summary>
        /// X00 to X50 are 51 opaque string slots, each tied one to one to the attribute of the same
        /// lower-case name in both XML directions.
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

        /******************************************************************************
         * Subelement
         ******************************************************************************/

        public List<SqlElement> SubElements { get; set; }

        /******************************************************************************
         * XML Helpers
         ******************************************************************************/

        public RefComponent HelperRefComponent { get; set; }
        /// <summary>
        /// The helper properties get no defaults. HelperRefProduct in particular is a null list,
        /// not an empty one, until something assigns it.
        /// </summary>
        public RefDescription HelperRefDescription { get; set; }

        public List<RefProduct> HelperRefProduct { get; set; }
    }
}
