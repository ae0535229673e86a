/*
 * Holds the key, label and template strings for levels of a reference tree and turns each entry
 * into one XML element that carries those strings as attributes. The caller supplies the element
 * name, so the same object can be written under whatever tag the surrounding document expects. No
 * nesting is built here; each element has attributes only.
 */
using System.Xml.Linq;

namespace BELDANOR.References
{
    /// <summary>
    /// Each of the four level classes maps its key, label and macro to the attributes objectname,
    /// label and template, in that order.
    /// </summary>
    public class AmevTreeReferenceSystem
    {
        /// <summary>
        /// Empty-string defaults let GetXml run on a fresh instance, and the attributes are then
        /// written with empty values rather than left out.
        /// </summary>
        public string SystemKey { get; set; } = "";
        public string SystemLabel { get; set; } = "";
        public string SystemMacro { get; set; } = "";

        /// <summary>
        /// elementName must be a valid XML name; for example, GetXml("system") with SystemKey "A"
        /// yields a system element with objectname="A" and empty label and template attributes.
        /// </summary>
        public XElement GetXml(string elementName)
        {
            return new XElement(elementName,
                                    new XAttribute("objectname", SystemKey),
                                    new XAttribute("label", SystemLabel),
                                    new XAttribute("template", SystemMacro)
                            );
        }
    }
    public class AmevTreeReferenceGroup
    {
        public string GroupKey { get; set; } = "";
        public string GroupLabel { get; set; } = "";
        public string GroupMacro { get; set; } = "";

        public XElement GetXml(string elementName)
        {
            return new XElement(elementName,
                                    new XAttribute("objectname", GroupKey),
                                    new XAttribute("label", GroupLabel),
                                    new XAttribute("template", GroupMacro)
                            );
        }
    }
    public class AmevTreeReferenceAggregate
    {
        public string AggregateKey { get; set; } = "";
        public string AggregateLabel { get; set; } = "";
        public string AggregateMacro { get; set; } = "";

        public XElement GetXml(string elementName)
        {
            return new XElement(elementName,
                                    new XAttribute("objectname", AggregateKey),
                                    new XAttribute("label", AggregateLabel),
                                    new XAttribute("template", AggregateMacro)
                            );
        }
    }
    public class AmevTreeReferenceComponent
    {
        public string ComponentKey { get; set; } = "";
        public string ComponentLabel { get; set; } = "";
        public string ComponentMacro { get; set; } = "";

        public XElement GetXml(string elementName)
        {
            return new XElement(elementName,
                                    new XAttribute("objectname", ComponentKey),
                                    new XAttribute("label", ComponentLabel),
                                    new XAttribute("template", ComponentMacro)
                            );
        }
    }

    /// <summary>
    /// Unlike the level classes, the datapoint writes four attributes by adding objecttype, and its
    /// label and template attributes keep the object prefix.
    /// </summary>
    public class AmevTreeReferenceDatapoint
    {
        public string objectname { get; set; } = "";
        public string objecttype { get; set; } = "";
        public string objectlabel { get; set; } = "";
        public string objecttemplate { get; set; } = "";

        /// <summary>
        /// Setting any property to null makes the XAttribute constructor throw
        /// ArgumentNullException when this runs.
        /// </summary>
        public XElement GetXml(string elementName)
        {
            return new XElement(elementName,
                                    new XAttribute("objectname", objectname),
                                    new XAttribute("objecttype", objecttype),
                                    new XAttribute("objectlabel", objectlabel),
                                    new XAttribute("objecttemplate", objecttemplate)
                            );
        }
    }
}
