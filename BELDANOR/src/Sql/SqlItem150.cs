/*
 * Holds one record of 151 string columns, X00 through X150, plus an ordered list of nested records
 * of the same type, and converts that tree to and from LINQ to XML. The XElement constructor reads
 * one attribute per column, named x00 to x150, then recurses into every direct child element to
 * fill SubItems. GetXElement walks the same tree the other way, emitting an item element with the
 * 151 attributes followed by one child element per sub item. Both constructors call
 * InitializeDefaults first, and feeding GetXElement output back into the XElement constructor
 * rebuilds the same columns and nesting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Data.SQLite;

namespace BELDANOR.Sql
{
    /// <summary>
    /// 150 dimension table.
    /// </summary>
    public class SqlItem150
    {
        /// <summary>
        /// Default.
        /// </summary>
        public SqlItem150()
        {
            // Runs the shared initialisation, so a record built this way has all 151 columns set
            // to the empty string and an empty SubItems list; calling GetXElement on it right away
            // yields an item element whose attributes x00 to x150 are all empty and which has no
            // children.
            InitializeDefaults();
        }

        /// <summary>
        /// Create Item from an XML element, including its sub items.
        /// </summary>
        /// <param name="input">Element holding the column attributes.</param>
        public SqlItem150(XElement input)
        {
            // Must run before the attribute reads and the child loop: the loop below adds to
            // SubItems, which only exists once InitializeDefaults has created the list, so without
            // this call the first child element would hit a null reference. The column defaults
            // set there are all overwritten by the reads that follow, so in this constructor the
            // only default that survives is the empty SubItems list.
            InitializeDefaults();

            // Each column is read from the attribute with the same number, lower-case x and two
            // digits for 00 to 99. XElement.Attribute returns null when the attribute is absent,
            // so reading Value then throws NullReferenceException; the element must carry every
            // one of x00 to x150, and a missing one aborts construction instead of leaving that
            // column empty. An attribute that is present but empty, as x00="", gives an empty
            // string, and attributes with other names are ignored.
            X00 = input.Attribute("x00").Value;
            X01 = input.Attribute("x01").Value;
            X02 = input.Attribute("x02").Value;
            X03 = input.Attribute("x03").Value;
            X04 = input.Attribute("x04").Value;
            // Padding matters: only an attribute named exactly x05 fills X05; one written as x5 is
            // a different name, so Attribute returns null for x05 and this read throws.
            X05 = input.Attribute("x05").Value;
            X06 = input.Attribute("x06").Value;
            X07 = input.Attribute("x07").Value;
            X08 = input.Attribute("x08").Value;
            X09 = input.Attribute("x09").Value;

            // Attribute names are compared case-sensitively, so an attribute spelled X10 in upper
            // case does not satisfy this read of x10.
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


            // Values are taken as plain strings with no trimming or conversion: an attribute x20="
            // 7 " leaves X20 holding space, 7, space, and an entity such as &amp; in the source
            // text has already been decoded to & by the XML parser.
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

            // Each read depends only on its own attribute name, so the order of these assignments
            // has no effect on the result; only the presence of all 151 names does.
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

            // A column never depends on another column or on the parent element: X40 comes only
            // from this element's own x40, so a child record does not inherit any value from the
            // record that contains it.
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

            // An XML element cannot hold two attributes with the same name, so each column has
            // exactly one source and there is no duplicate case to resolve.
            X50 = input.Attribute("x50").Value;
            X51 = input.Attribute("x51").Value;
            X52 = input.Attribute("x52").Value;
            X53 = input.Attribute("x53").Value;
            X54 = input.Attribute("x54").Value;
            X55 = input.Attribute("x55").Value;
            X56 = input.Attribute("x56").Value;
            X57 = input.Attribute("x57").Value;
            X58 = input.Attribute("x58").Value;
            X59 = input.Attribute("x59").Value;

            X60 = input.Attribute("x60").Value;
            X61 = input.Attribute("x61").Value;
            X62 = input.Attribute("x62").Value;
            X63 = input.Attribute("x63").Value;
            X64 = input.Attribute("x64").Value;
            X65 = input.Attribute("x65").Value;
            X66 = input.Attribute("x66").Value;
            X67 = input.Attribute("x67").Value;
            X68 = input.Attribute("x68").Value;
            X69 = input.Attribute("x69").Value;

            X70 = input.Attribute("x70").Value;
            X71 = input.Attribute("x71").Value;
            X72 = input.Attribute("x72").Value;
            X73 = input.Attribute("x73").Value;
            X74 = input.Attribute("x74").Value;
            X75 = input.Attribute("x75").Value;
            X76 = input.Attribute("x76").Value;
            X77 = input.Attribute("x77").Value;
            X78 = input.Attribute("x78").Value;
            X79 = input.Attribute("x79").Value;

            // The read copies the attribute's text as it stands, whatever its length: an x80 of
            // 10,000 characters leaves X80 with the same 10,000 characters.
            X80 = input.Attribute("x80").Value;
            X81 = input.Attribute("x81").Value;
            X82 = input.Attribute("x82").Value;
            X83 = input.Attribute("x83").Value;
            X84 = input.Attribute("x84").Value;
            X85 = input.Attribute("x85").Value;
            X86 = input.Attribute("x86").Value;
            X87 = input.Attribute("x87").Value;
            X88 = input.Attribute("x88").Value;
            X89 = input.Attribute("x89").Value;

            X90 = input.Attribute("x90").Value;
            X91 = input.Attribute("x91").Value;
            X92 = input.Attribute("x92").Value;
            X93 = input.Attribute("x93").Value;
            X94 = input.Attribute("x94").Value;
            X95 = input.Attribute("x95").Value;
            X96 = input.Attribute("x96").Value;
            X97 = input.Attribute("x97").Value;
            X98 = input.Attribute("x98").Value;
            // X99 is the last two-digit name; from the next line on the names have three digits,
            // x100 to x150.
            X99 = input.Attribute("x99").Value;

            // From here the attribute name is simply x followed by the column number, so x100
            // fills X100; a padded form such as x0100 is not matched.
            X100 = input.Attribute("x100").Value;
            X101 = input.Attribute("x101").Value;
            X102 = input.Attribute("x102").Value;
            X103 = input.Attribute("x103").Value;
            X104 = input.Attribute("x104").Value;
            X105 = input.Attribute("x105").Value;
            X106 = input.Attribute("x106").Value;
            X107 = input.Attribute("x107").Value;
            X108 = input.Attribute("x108").Value;
            X109 = input.Attribute("x109").Value;

            X110 = input.Attribute("x110").Value;
            X111 = input.Attribute("x111").Value;
            X112 = input.Attribute("x112").Value;
            X113 = input.Attribute("x113").Value;
            X114 = input.Attribute("x114").Value;
            X115 = input.Attribute("x115").Value;
            X116 = input.Attribute("x116").Value;
            X117 = input.Attribute("x117").Value;
            X118 = input.Attribute("x118").Value;
            X119 = input.Attribute("x119").Value;

            X120 = input.Attribute("x120").Value;
            X121 = input.Attribute("x121").Value;
            X122 = input.Attribute("x122").Value;
            X123 = input.Attribute("x123").Value;
            X124 = input.Attribute("x124").Value;
            X125 = input.Attribute("x125").Value;
            X126 = input.Attribute("x126").Value;
            X127 = input.Attribute("x127").Value;
            X128 = input.Attribute("x128").Value;
            X129 = input.Attribute("x129").Value;

            X130 = input.Attribute("x130").Value;
            X131 = input.Attribute("x131").Value;
            X132 = input.Attribute("x132").Value;
            X133 = input.Attribute("x133").Value;
            X134 = input.Attribute("x134").Value;
            X135 = input.Attribute("x135").Value;
            X136 = input.Attribute("x136").Value;
            X137 = input.Attribute("x137").Value;
            X138 = input.Attribute("x138").Value;
            X139 = input.Attribute("x139").Value;

            // If any of x140 to x150 is missing, the exception is thrown after X00 to X139 have
            // been assigned, but the constructor never completes, so the caller receives no partly
            // filled record.
            X140 = input.Attribute("x140").Value;
            X141 = input.Attribute("x141").Value;
            X142 = input.Attribute("x142").Value;
            X143 = input.Attribute("x143").Value;
            X144 = input.Attribute("x144").Value;
            X145 = input.Attribute("x145").Value;
            X146 = input.Attribute("x146").Value;
            X147 = input.Attribute("x147").Value;
            X148 = input.Attribute("x148").Value;
            X149 = input.Attribute("x149").Value;

            // X150 is the 151st and last column, since numbering starts at X00; after it only the
            // element's child elements remain to be read.
            X150 = input.Attribute("x150").Value;

            // Elements() yields only direct child elements, in document order, whatever their
            // names; text, comments and deeper descendants are not visited here. With no children
            // the loop body never runs and SubItems stays empty. Example: an element with two
            // children, the first having one child of its own, gives SubItems of length 2, where
            // SubItems[0].SubItems has length 1 and SubItems[1].SubItems is empty.
            foreach (XElement subValue in input.Elements())
            {
                // Each child is built through this same constructor, so it must itself carry all
                // 151 attributes and its own children are read in turn. Appending keeps the
                // children in document order, which GetXElement reproduces when writing them back.
                SubItems.Add(new SqlItem150( subValue));
            }

        }

        /// <summary>
        /// Get as a XML element.
        /// </summary>
        /// <returns>XElement version item</returns>
        public XElement GetXElement()
        {
            // A new element is created on every call and is always named item, whatever the name
            // of the element the record was read from; the XElement constructor does not look at
            // element names, so this does not affect a later read.
            XElement retVal = new XElement("item");

            // XAttribute rejects a null value with ArgumentNullException, so every column must be
            // non-null here. Both constructors ensure that, but the setters are public, so a
            // column set to null after construction makes this method throw instead of writing an
            // empty attribute. An empty string is accepted and becomes x00="".
            retVal.Add(new XAttribute("x00", X00));
            retVal.Add(new XAttribute("x01", X01));
            retVal.Add(new XAttribute("x02", X02));
            retVal.Add(new XAttribute("x03", X03));
            retVal.Add(new XAttribute("x04", X04));
            retVal.Add(new XAttribute("x05", X05));
            retVal.Add(new XAttribute("x06", X06));
            retVal.Add(new XAttribute("x07", X07));
            retVal.Add(new XAttribute("x08", X08));
            retVal.Add(new XAttribute("x09", X09));

            // Attributes are added in numeric order, so a serialised element lists x00, x01 and on
            // to x150 in that sequence; the XElement constructor reads by name and does not depend
            // on this order.
            retVal.Add(new XAttribute("x10", X10));
            retVal.Add(new XAttribute("x11", X11));
            retVal.Add(new XAttribute("x12", X12));
            retVal.Add(new XAttribute("x13", X13));
            retVal.Add(new XAttribute("x14", X14));
            retVal.Add(new XAttribute("x15", X15));
            retVal.Add(new XAttribute("x16", X16));
            retVal.Add(new XAttribute("x17", X17));
            retVal.Add(new XAttribute("x18", X18));
            retVal.Add(new XAttribute("x19", X19));


            // Each attribute name here must stay identical to the name read in the XElement
            // constructor for the same column; if X20 were written under another name, a record
            // written by this method and read back would fail at the x20 read.
            retVal.Add(new XAttribute("x20", X20));
            retVal.Add(new XAttribute("x21", X21));
            retVal.Add(new XAttribute("x22", X22));
            retVal.Add(new XAttribute("x23", X23));
            retVal.Add(new XAttribute("x24", X24));
            retVal.Add(new XAttribute("x25", X25));
            retVal.Add(new XAttribute("x26", X26));
            retVal.Add(new XAttribute("x27", X27));
            retVal.Add(new XAttribute("x28", X28));
            retVal.Add(new XAttribute("x29", X29));

            retVal.Add(new XAttribute("x30", X30));
            retVal.Add(new XAttribute("x31", X31));
            retVal.Add(new XAttribute("x32", X32));
            retVal.Add(new XAttribute("x33", X33));
            retVal.Add(new XAttribute("x34", X34));
            retVal.Add(new XAttribute("x35", X35));
            retVal.Add(new XAttribute("x36", X36));
            retVal.Add(new XAttribute("x37", X37));
            retVal.Add(new XAttribute("x38", X38));
            retVal.Add(new XAttribute("x39", X39));

            // Each Add attaches a distinct name; adding an attribute whose name is already present
            // on this element would make XElement.Add throw, so the names must stay unique.
            retVal.Add(new XAttribute("x40", X40));
            retVal.Add(new XAttribute("x41", X41));
            retVal.Add(new XAttribute("x42", X42));
            retVal.Add(new XAttribute("x43", X43));
            retVal.Add(new XAttribute("x44", X44));
            retVal.Add(new XAttribute("x45", X45));
            retVal.Add(new XAttribute("x46", X46));
            retVal.Add(new XAttribute("x47", X47));
            retVal.Add(new XAttribute("x48", X48));
            retVal.Add(new XAttribute("x49", X49));

            retVal.Add(new XAttribute("x50", X50));
            retVal.Add(new XAttribute("x51", X51));
            retVal.Add(new XAttribute("x52", X52));
            retVal.Add(new XAttribute("x53", X53));
            retVal.Add(new XAttribute("x54", X54));
            retVal.Add(new XAttribute("x55", X55));
            retVal.Add(new XAttribute("x56", X56));
            retVal.Add(new XAttribute("x57", X57));
            retVal.Add(new XAttribute("x58", X58));
            retVal.Add(new XAttribute("x59", X59));

            // Values are stored as given; when the element is written out as text, LINQ to XML
            // escapes characters such as <, & and quotes, and parsing that text back restores the
            // original string in the column.
            retVal.Add(new XAttribute("x60", X60));
            retVal.Add(new XAttribute("x61", X61));
            retVal.Add(new XAttribute("x62", X62));
            retVal.Add(new XAttribute("x63", X63));
            retVal.Add(new XAttribute("x64", X64));
            retVal.Add(new XAttribute("x65", X65));
            retVal.Add(new XAttribute("x66", X66));
            retVal.Add(new XAttribute("x67", X67));
            retVal.Add(new XAttribute("x68", X68));
            retVal.Add(new XAttribute("x69", X69));

            retVal.Add(new XAttribute("x70", X70));
            retVal.Add(new XAttribute("x71", X71));
            retVal.Add(new XAttribute("x72", X72));
            retVal.Add(new XAttribute("x73", X73));
            retVal.Add(new XAttribute("x74", X74));
            retVal.Add(new XAttribute("x75", X75));
            retVal.Add(new XAttribute("x76", X76));
            retVal.Add(new XAttribute("x77", X77));
            retVal.Add(new XAttribute("x78", X78));
            retVal.Add(new XAttribute("x79", X79));

            // The attribute takes the property's current string at the moment of the call, and
            // .NET strings cannot change in place, so assigning a new value to X80 afterwards does
            // not alter an element returned earlier.
            retVal.Add(new XAttribute("x80", X80));
            retVal.Add(new XAttribute("x81", X81));
            retVal.Add(new XAttribute("x82", X82));
            retVal.Add(new XAttribute("x83", X83));
            retVal.Add(new XAttribute("x84", X84));
            retVal.Add(new XAttribute("x85", X85));
            retVal.Add(new XAttribute("x86", X86));
            retVal.Add(new XAttribute("x87", X87));
            retVal.Add(new XAttribute("x88", X88));
            retVal.Add(new XAttribute("x89", X89));

            retVal.Add(new XAttribute("x90", X90));
            retVal.Add(new XAttribute("x91", X91));
            retVal.Add(new XAttribute("x92", X92));
            retVal.Add(new XAttribute("x93", X93));
            retVal.Add(new XAttribute("x94", X94));
            retVal.Add(new XAttribute("x95", X95));
            retVal.Add(new XAttribute("x96", X96));
            retVal.Add(new XAttribute("x97", X97));
            retVal.Add(new XAttribute("x98", X98));
            retVal.Add(new XAttribute("x99", X99));

            // Three-digit names begin here, mirroring the reads of x100 to x150 in the XElement
            // constructor.
            retVal.Add(new XAttribute("x100", X100));
            retVal.Add(new XAttribute("x101", X101));
            retVal.Add(new XAttribute("x102", X102));
            retVal.Add(new XAttribute("x103", X103));
            retVal.Add(new XAttribute("x104", X104));
            retVal.Add(new XAttribute("x105", X105));
            retVal.Add(new XAttribute("x106", X106));
            retVal.Add(new XAttribute("x107", X107));
            retVal.Add(new XAttribute("x108", X108));
            retVal.Add(new XAttribute("x109", X109));

            retVal.Add(new XAttribute("x110", X110));
            retVal.Add(new XAttribute("x111", X111));
            retVal.Add(new XAttribute("x112", X112));
            retVal.Add(new XAttribute("x113", X113));
            retVal.Add(new XAttribute("x114", X114));
            retVal.Add(new XAttribute("x115", X115));
            retVal.Add(new XAttribute("x116", X116));
            retVal.Add(new XAttribute("x117", X117));
            retVal.Add(new XAttribute("x118", X118));
            retVal.Add(new XAttribute("x119", X119));

            // If X120 holds null, the exception from XAttribute is thrown after x00 to x119 have
            // been added, but retVal is local, so the partly built element is discarded along with
            // the exception.
            retVal.Add(new XAttribute("x120", X120));
            retVal.Add(new XAttribute("x121", X121));
            retVal.Add(new XAttribute("x122", X122));
            retVal.Add(new XAttribute("x123", X123));
            retVal.Add(new XAttribute("x124", X124));
            retVal.Add(new XAttribute("x125", X125));
            retVal.Add(new XAttribute("x126", X126));
            retVal.Add(new XAttribute("x127", X127));
            retVal.Add(new XAttribute("x128", X128));
            retVal.Add(new XAttribute("x129", X129));

            retVal.Add(new XAttribute("x130", X130));
            retVal.Add(new XAttribute("x131", X131));
            retVal.Add(new XAttribute("x132", X132));
            retVal.Add(new XAttribute("x133", X133));
            retVal.Add(new XAttribute("x134", X134));
            retVal.Add(new XAttribute("x135", X135));
            retVal.Add(new XAttribute("x136", X136));
            retVal.Add(new XAttribute("x137", X137));
            retVal.Add(new XAttribute("x138", X138));
            retVal.Add(new XAttribute("x139", X139));

            retVal.Add(new XAttribute("x140", X140));
            retVal.Add(new XAttribute("x141", X141));
            retVal.Add(new XAttribute("x142", X142));
            retVal.Add(new XAttribute("x143", X143));
            retVal.Add(new XAttribute("x144", X144));
            retVal.Add(new XAttribute("x145", X145));
            retVal.Add(new XAttribute("x146", X146));
            retVal.Add(new XAttribute("x147", X147));
            retVal.Add(new XAttribute("x148", X148));
            retVal.Add(new XAttribute("x149", X149));

            // x150 closes the attribute list, so every item element carries 151 attributes before
            // any child element is appended.
            retVal.Add(new XAttribute("x150", X150));


            // Sub items are written after all attributes and in list order, so SubItems[0] becomes
            // the first child. SubItems must not be null: its setter is public, and iterating a
            // null list throws. An empty list adds no children, giving an element with attributes
            // only.
            foreach (var item in SubItems)
            {
                // Each child comes from a recursive call, so nesting of any depth is written out:
                // a record with one sub item that itself has one sub item yields three nested item
                // elements, each with its own 151 attributes.
                retVal.Add(item.GetXElement());
            }

            // The returned element is new on each call and has no parent, so the caller can add it
            // to a document or another element; two calls give two separate but equal trees.
            return retVal;
        }

        /// <summary>
        /// Initialise Defaults.
        /// </summary>
        private void InitializeDefaults()
        {
            // Defaults are empty strings rather than null because GetXElement passes each column
            // straight to an XAttribute, which refuses null; with these defaults a record made by
            // the parameterless constructor can be written immediately.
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

            // Every column from X00 to X150 gets the same empty default; no column starts with any
            // other value, so a column the caller never sets is written out as an empty attribute.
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

            // These assignments replace whatever the columns held; the method is private and each
            // constructor calls it once, first, so it always runs on a freshly allocated object.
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
            X51 = "";
            X52 = "";
            X53 = "";
            X54 = "";
            X55 = "";
            X56 = "";
            X57 = "";
            X58 = "";
            X59 = "";

            X60 = "";
            X61 = "";
            X62 = "";
            X63 = "";
            X64 = "";
            X65 = "";
            X66 = "";
            X67 = "";
            X68 = "";
            X69 = "";

            X70 = "";
            X71 = "";
            X72 = "";
            X73 = "";
            X74 = "";
            X75 = "";
            X76 = "";
            X77 = "";
            X78 = "";
            X79 = "";

            X80 = "";
            X81 = "";
            X82 = "";
            X83 = "";
            X84 = "";
            X85 = "";
            X86 = "";
            X87 = "";
            X88 = "";
            X89 = "";

            X90 = "";
            X91 = "";
            X92 = "";
            X93 = "";
            X94 = "";
            X95 = "";
            X96 = "";
            X97 = "";
            X98 = "";
            X99 = "";

            // X100 to X150 get the same default as the two-digit columns, and their unpadded names
            // match the x100 to x150 attributes used in both directions.
            X100 = "";
            X101 = "";
            X102 = "";
            X103 = "";
            X104 = "";
            X105 = "";
            X106 = "";
            X107 = "";
            X108 = "";
            X109 = "";

            X110 = "";
            X111 = "";
            X112 = "";
            X113 = "";
            X114 = "";
            X115 = "";
            X116 = "";
            X117 = "";
            X118 = "";
            X119 = "";

            X120 = "";
            X121 = "";
            X122 = "";
            X123 = "";
            X124 = "";
            X125 = "";
            X126 = "";
            X127 = "";
            X128 = "";
            X129 = "";

            X130 = "";
            X131 = "";
            X132 = "";
            X133 = "";
            X134 = "";
            X135 = "";
            X136 = "";
            X137 = "";
            X138 = "";
            X139 = "";

            X140 = "";
            X141 = "";
            X142 = "";
            X143 = "";
            X144 = "";
            X145 = "";
            X146 = "";
            X147 = "";
            X148 = "";
            X149 = "";

            // X150 is the last of the 151 columns reset here.
            X150 = "";
            // A new list per call means no two records share a SubItems list, so adding a child to
            // one record never shows up under another. Because this runs before the XElement
            // constructor's child loop, that loop always appends to an empty list.
            SubItems = new List<SqlItem150>();
        }

        /// <summary>
        /// Column 00.
        /// </summary>
        public string X00 { get; set; }
        /// <summary>
        /// Column 01.
        /// </summary>
        public string X01 { get; set; }

        /// <summary>
        /// Column 02.
        /// </summary>
        public string X02 { get; set; }

        /// <summary>
        /// Column 03.
        /// </summary>
        public string X03 { get; set; }

        /// <summary>
        /// Column 04.
        /// </summary>
        public string X04 { get; set; }

        /// <summary>
        /// Column 05.
        /// </summary>
        public string X05 { get; set; }

        /// <summary>
        /// Column 06.
        /// </summary>
        public string X06 { get; set; }

        /// <summary>
        /// Column 07.
        /// </summary>
        public string X07 { get; set; }

        /// <summary>
        /// Column 08.
        /// </summary>
        public string X08 { get; set; }

        /// <summary>
        /// Column 09.
        /// </summary>
        public string X09 { get; set; }

        /// <summary>
        /// Column 10.
        /// </summary>
        public string X10 { get; set; }

        /// <summary>
        /// Column 11.
        /// </summary>
        public string X11 { get; set; }

        /// <summary>
        /// Column 12.
        /// </summary>
        public string X12 { get; set; }

        /// <summary>
        /// Column 13.
        /// </summary>
        public string X13 { get; set; }

        /// <summary>
        /// Column 14.
        /// </summary>
        public string X14 { get; set; }

        /// <summary>
        /// Column 15.
        /// </summary>
        public string X15 { get; set; }

        /// <summary>
        /// Column 16.
        /// </summary>
        public string X16 { get; set; }
        /// <summary>
        /// Column 17.
        /// </summary>
        public string X17 { get; set; }
        /// <summary>
        /// Column 18.
        /// </summary>
        public string X18 { get; set; }
        /// <summary>
        /// Column 19.
        /// </summary>
        public string X19 { get; set; }
        /// <summary>
        /// Column 20.
        /// </summary>
        public string X20 { get; set; }
        /// <summary>
        /// Column 21.
        /// </summary>
        public string X21 { get; set; }
        /// <summary>
        /// Column 22.
        /// </summary>
        public string X22 { get; set; }
        /// <summary>
        /// Column 23.
        /// </summary>
        public string X23 { get; set; }
        /// <summary>
        /// Column 24.
        /// </summary>
        public string X24 { get; set; }
        /// <summary>
        /// Column 25.
        /// </summary>
        public string X25 { get; set; }
        /// <summary>
        /// Column 26.
        /// </summary>
        public string X26 { get; set; }
        /// <summary>
        /// Column 27.
        /// </summary>
        public string X27 { get; set; }
        /// <summary>
        /// Column 28.
        /// </summary>
        public string X28 { get; set; }
        /// <summary>
        /// Column 29.
        /// </summary>
        public string X29 { get; set; }
        /// <summary>
        /// Column 30.
        /// </summary>
        public string X30 { get; set; }
        /// <summary>
        /// Column 31.
        /// </summary>
        public string X31 { get; set; }
        /// <summary>
        /// Column 32.
        /// </summary>
        public string X32 { get; set; }
        /// <summary>
        /// Column 33.
        /// </summary>
        public string X33 { get; set; }
        /// <summary>
        /// Column 34.
        /// </summary>
        public string X34 { get; set; }
        /// <summary>
        /// Column 35.
        /// </summary>
        public string X35 { get; set; }
        /// <summary>
        /// Column 36.
        /// </summary>
        public string X36 { get; set; }
        /// <summary>
        /// Column 37.
        /// </summary>
        public string X37 { get; set; }
        /// <summary>
        /// Column 38.
        /// </summary>
        public string X38 { get; set; }
        /// <summary>
        /// Column 39.
        /// </summary>
        public string X39 { get; set; }
        /// <summary>
        /// Column 40.
        /// </summary>
        public string X40 { get; set; }
        /// <summary>
        /// Column 41.
        /// </summary>
        public string X41 { get; set; }
        /// <summary>
        /// Column 42.
        /// </summary>
        public string X42 { get; set; }
        /// <summary>
        /// Column 43.
        /// </summary>
        public string X43 { get; set; }
        /// <summary>
        /// Column 44.
        /// </summary>
        public string X44 { get; set; }
        /// <summary>
        /// Column 45.
        /// </summary>
        public string X45 { get; set; }
        /// <summary>
        /// Column 46.
        /// </summary>
        public string X46 { get; set; }
        /// <summary>
        /// Column 47.
        /// </summary>
        public string X47 { get; set; }
        /// <summary>
        /// Column 48.
        /// </summary>
        public string X48 { get; set; }
        /// <summary>
        /// Column 49.
        /// </summary>
        public string X49 { get; set; }
        /// <summary>
        /// Column 50.
        /// </summary>
        public string X50 { get; set; }
        /// <summary>
        /// Column 51.
        /// </summary>
        public string X51 { get; set; }
        /// <summary>
        /// Column 52.
        /// </summary>
        public string X52 { get; set; }
        /// <summary>
        /// Column 53.
        /// </summary>
        public string X53 { get; set; }
        /// <summary>
        /// Column 54.
        /// </summary>
        public string X54 { get; set; }
        /// <summary>
        /// Column 55.
        /// </summary>
        public string X55 { get; set; }
        /// <summary>
        /// Column 56.
        /// </summary>
        public string X56 { get; set; }
        /// <summary>
        /// Column 57.
        /// </summary>
        public string X57 { get; set; }
        /// <summary>
        /// Column 58.
        /// </summary>
        public string X58 { get; set; }
        /// <summary>
        /// Column 59.
        /// </summary>
        public string X59 { get; set; }
        /// <summary>
        /// Column 60.
        /// </summary>
        public string X60 { get; set; }
        /// <summary>
        /// Column 61.
        /// </summary>
        public string X61 { get; set; }
        /// <summary>
        /// Column 62.
        /// </summary>
        public string X62 { get; set; }
        /// <summary>
        /// Column 63.
        /// </summary>
        public string X63 { get; set; }
        /// <summary>
        /// Column 64.
        /// </summary>
        public string X64 { get; set; }
        /// <summary>
        /// Column 65.
        /// </summary>
        public string X65 { get; set; }
        /// <summary>
        /// Column 66.
        /// </summary>
        public string X66 { get; set; }
        /// <summary>
        /// Column 67.
        /// </summary>
        public string X67 { get; set; }
        /// <summary>
        /// Column 68.
        /// </summary>
        public string X68 { get; set; }
        /// <summary>
        /// Column 69.
        /// </summary>
        public string X69 { get; set; }
        /// <summary>
        /// Column 70.
        /// </summary>
        public string X70 { get; set; }
        /// <summary>
        /// Column 71.
        /// </summary>
        public string X71 { get; set; }
        /// <summary>
        /// Column 72.
        /// </summary>
        public string X72 { get; set; }
        /// <summary>
        /// Column 73.
        /// </summary>
        public string X73 { get; set; }
        /// <summary>
        /// Column 74.
        /// </summary>
        public string X74 { get; set; }
        /// <summary>
        /// Column 75.
        /// </summary>
        public string X75 { get; set; }
        /// <summary>
        /// Column 76.
        /// </summary>
        public string X76 { get; set; }
        /// <summary>
        /// Column 77.
        /// </summary>
        public string X77 { get; set; }
        /// <summary>
        /// Column 78.
        /// </summary>
        public string X78 { get; set; }
        /// <summary>
        /// Column 79.
        /// </summary>
        public string X79 { get; set; }
        /// <summary>
        /// Column 80.
        /// </summary>
        public string X80 { get; set; }
        /// <summary>
        /// Column 81.
        /// </summary>
        public string X81 { get; set; }
        /// <summary>
        /// Column 82.
        /// </summary>
        public string X82 { get; set; }
        /// <summary>
        /// Column 83.
        /// </summary>
        public string X83 { get; set; }
        /// <summary>
        /// Column 84.
        /// </summary>
        public string X84 { get; set; }
        /// <summary>
        /// Column 85.
        /// </summary>
        public string X85 { get; set; }
        /// <summary>
        /// Column 86.
        /// </summary>
        public string X86 { get; set; }
        /// <summary>
        /// Column 87.
        /// </summary>
        public string X87 { get; set; }
        /// <summary>
        /// Column 88.
        /// </summary>
        public string X88 { get; set; }
        /// <summary>
        /// Column 89.
        /// </summary>
        public string X89 { get; set; }
        /// <summary>
        /// Column 90.
        /// </summary>
        public string X90 { get; set; }
        /// <summary>
        /// Column 91.
        /// </summary>
        public string X91 { get; set; }
        /// <summary>
        /// Column 92.
        /// </summary>
        public string X92 { get; set; }
        /// <summary>
        /// Column 93.
        /// </summary>
        public string X93 { get; set; }
        /// <summary>
        /// Column 94.
        /// </summary>
        public string X94 { get; set; }
        /// <summary>
        /// Column 95.
        /// </summary>
        public string X95 { get; set; }
        /// <summary>
        /// Column 96.
        /// </summary>
        public string X96 { get; set; }
        /// <summary>
        /// Column 97.
        /// </summary>
        public string X97 { get; set; }
        /// <summary>
        /// Column 98.
        /// </summary>
        public string X98 { get; set; }
        /// <summary>
        /// Column 99.
        /// </summary>
        public string X99 { get; set; }
        /// <summary>
        /// Column 100.
        /// </summary>
        public string X100 { get; set; }
        /// <summary>
        /// Column 101.
        /// </summary>
        public string X101 { get; set; }
        /// <summary>
        /// Column 102.
        /// </summary>
        public string X102 { get; set; }
        /// <summary>
        /// Column 103.
        /// </summary>
        public string X103 { get; set; }
        /// <summary>
        /// Column 104.
        /// </summary>
        public string X104 { get; set; }
        /// <summary>
        /// Column 105.
        /// </summary>
        public string X105 { get; set; }
        /// <summary>
        /// Column 106.
        /// </summary>
        public string X106 { get; set; }
        /// <summary>
        /// Column 107.
        /// </summary>
        public string X107 { get; set; }
        /// <summary>
        /// Column 108.
        /// </summary>
        public string X108 { get; set; }
        /// <summary>
        /// Column 109.
        /// </summary>
        public string X109 { get; set; }
        /// <summary>
        /// Column 110.
        /// </summary>
        public string X110 { get; set; }
        /// <summary>
        /// Column 111.
        /// </summary>
        public string X111 { get; set; }
        /// <summary>
        /// Column 112.
        /// </summary>
        public string X112 { get; set; }
        /// <summary>
        /// Column 113.
        /// </summary>
        public string X113 { get; set; }
        /// <summary>
        /// Column 114.
        /// </summary>
        public string X114 { get; set; }
        /// <summary>
        /// Column 115.
        /// </summary>
        public string X115 { get; set; }
        /// <summary>
        /// Column 116.
        /// </summary>
        public string X116 { get; set; }
        /// <summary>
        /// Column 117.
        /// </summary>
        public string X117 { get; set; }
        /// <summary>
        /// Column 118.
        /// </summary>
        public string X118 { get; set; }
        /// <summary>
        /// Column 119.
        /// </summary>
        public string X119 { get; set; }
        /// <summary>
        /// Column 120.
        /// </summary>
        public string X120 { get; set; }
        /// <summary>
        /// Column 121.
        /// </summary>
        public string X121 { get; set; }
        /// <summary>
        /// Column 122.
        /// </summary>
        public string X122 { get; set; }
        /// <summary>
        /// Column 123.
        /// </summary>
        public string X123 { get; set; }
        /// <summary>
        /// Column 124.
        /// </summary>
        public string X124 { get; set; }
        /// <summary>
        /// Column 125.
        /// </summary>
        public string X125 { get; set; }
        /// <summary>
        /// Column 126.
        /// </summary>
        public string X126 { get; set; }
        /// <summary>
        /// Column 127.
        /// </summary>
        public string X127 { get; set; }
        /// <summary>
        /// Column 128.
        /// </summary>
        public string X128 { get; set; }
        /// <summary>
        /// Column 129.
        /// </summary>
        public string X129 { get; set; }
        /// <summary>
        /// Column 130.
        /// </summary>
        public string X130 { get; set; }
        /// <summary>
        /// Column 131.
        /// </summary>
        public string X131 { get; set; }
        /// <summary>
        /// Column 132.
        /// </summary>
        public string X132 { get; set; }
        /// <summary>
        /// Column 133.
        /// </summary>
        public string X133 { get; set; }
        /// <summary>
        /// Column 134.
        /// </summary>
        public string X134 { get; set; }
        /// <summary>
        /// Column 135.
        /// </summary>
        public string X135 { get; set; }
        /// <summary>
        /// Column 136.
        /// </summary>
        public string X136 { get; set; }
        /// <summary>
        /// Column 137.
        /// </summary>
        public string X137 { get; set; }
        /// <summary>
        /// Column 138.
        /// </summary>
        public string X138 { get; set; }
        /// <summary>
        /// Column 139.
        /// </summary>
        public string X139 { get; set; }
        /// <summary>
        /// Column 140.
        /// </summary>
        public string X140 { get; set; }
        /// <summary>
        /// Column 141.
        /// </summary>
        public string X141 { get; set; }
        /// <summary>
        /// Column 142.
        /// </summary>
        public string X142 { get; set; }
        /// <summary>
        /// Column 143.
        /// </summary>
        public string X143 { get; set; }
        /// <summary>
        /// Column 144.
        /// </summary>
        public string X144 { get; set; }
        /// <summary>
        /// Column 145.
        /// </summary>
        public string X145 { get; set; }
        /// <summary>
        /// Column 146.
        /// </summary>
        public string X146 { get; set; }
        /// <summary>
        /// Column 147.
        /// </summary>
        public string X147 { get; set; }
        /// <summary>
        /// Column 148.
        /// </summary>
        public string X148 { get; set; }
        /// <summary>
        /// Column 149.
        /// </summary>
        public string X149 { get; set; }
        /// <summary>
        /// Column 150.
        /// </summary>
        public string X150 { get; set; }

        /// <summary>
        /// Sub items.
        /// </summary>
        public List<SqlItem150> SubItems { get; set; }
    }
}
