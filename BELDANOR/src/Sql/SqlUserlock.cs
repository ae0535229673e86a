/*
 * Maps a tree of user-lock records to and from XML: each element carries state, user and timestamp
 * attributes, and its child elements become nested SubItems, read and written recursively.
 */
using System.Xml.Linq;
using System.Collections.Generic;

namespace BELDANOR.Sql
{
    public class SqlUserlock
    {
        public SqlUserlock()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// Each of the three attributes must be present, because its Value is read without a null
        /// check.
        /// </summary>
        public SqlUserlock(XElement input)
        {
            InitializeDefaults();
            State = input.Attribute("state").Value;
            User = input.Attribute("user").Value;
            Timestamp = input.Attribute("timestamp").Value;
            // Every child element, whatever its name, is parsed as a nested lock.
            foreach (XElement xsubitem in input.Elements())
            {
                SubItems.Add(new SqlUserlock(xsubitem));
            }
        }

        public XElement GetXElement()
        {
            // Output elements are always named "item", so element names from the input are not
            // kept on a round trip.
            XElement xinput = new XElement("item");
            xinput.Add(new XAttribute("state", State));
            xinput.Add(new XAttribute("user", User));
            xinput.Add(new XAttribute("timestamp", Timestamp));

            foreach (SqlUserlock item in SubItems)
            {
                xinput.Add(item.GetXElement());
            }

            return xinput;
        }

        /// <summary>
        /// Gives a new instance empty strings and an empty list.
        /// </summary>
        private void InitializeDefaults()
        {
            State = "";
            User = "";
            Timestamp = "";
            SubItems = new List<SqlUserlock>();
        }

        public string State { get; set; }
        public string User { get; set; }
        public string Timestamp { get; set; }
        public List<SqlUserlock> SubItems { get; set; }
    }
}
