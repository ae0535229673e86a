/*
 * RefPort holds one port's settings: its identity GUIDs, its name, description, filter and
 * protocol text, its device, point and power limits, five signal flags and an option string. It
 * converts these to and from a SqlComponent row, a short-attribute "prt" XML element, a
 * long-attribute plugin "port" XML element, and bindable public properties. Each value lives in a
 * private auto-property, and its public wrapper raises PropertyChanged on every set. The
 * constructors, the import methods and Clone/Copy write the private members directly, so loading
 * raises no notifications. Flags are written as "1" or empty and read back as true only for an
 * exact "1"; unreadable numbers fall back to 0.
 */
using BELDANOR.Propertygrid;
using BELDANOR.Sql;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Windows;
using System.Xml.Linq;

namespace BELDANOR.References
{
    /// <summary>
    /// The first argument of each attribute is a property name held as a plain string, so the
    /// compiler does not check it; renaming PortName or PortMaxPower needs this text changed to
    /// match.
    /// </summary>
    [Editor("PortName", typeof(CustomDropDownEditor))]
    [Editor("PortMaxPower", typeof(CustomDoubleEditor))]
    public class RefPort : INotifyPropertyChanged
    {
        //--------------------------------------------------------------------------------
        // Constructor
        //--------------------------------------------------------------------------------
        public RefPort()
        {
            // Every new instance starts with empty strings, zero limits, cleared flags and a fresh
            // random PortUid.
            InitializeDefaults();
        }
        public RefPort(SqlComponent sql)
        {
            // Defaults run first and every backing member is then overwritten from the row. new
            // Guid(string) throws on a null or malformed Uid or Cid, unlike the TryParse calls
            // used for the other values.
            InitializeDefaults();

            // Bind
            portUid = new Guid(sql.Uid);
            portPid = sql.Pid;
            componentUid = new Guid(sql.Cid);
            portUids = sql.X00;
            portName = sql.X01;
            portDescription = sql.X02;
            portFilter = sql.X03;
            portProtocol = sql.X04;
            // This uses the current culture and parses only whole-number text. A value that is
            // null, empty, fractional or beyond the Int32 range gives 0; for example X10 "8" gives
            // 8 and "" gives 0.
            portMaxDevices = int.TryParse(sql.X10, out int a) ? a : 0;
            portMaxPoints = int.TryParse(sql.X11, out int b) ? b : 0;
            // NumberStyles.Float with the invariant culture accepts "12.5" as 12.5 and "1e3" as
            // 1000. "12,5" fails, because Float allows no thousands separator, and gives 0.
            portMaxPower = double.TryParse(sql.X12, NumberStyles.Float, CultureInfo.InvariantCulture, out double c) ? c : 0;
            // Only the exact text "1" counts; GetSql writes "" for false, and "0", "true" or null
            // all read as false.
            portBi = sql.X20 == "1" ? true : false;
            portBo = sql.X21 == "1" ? true : false;
            portAi = sql.X22 == "1" ? true : false;
            portAo = sql.X23 == "1" ? true : false;
            portBus = sql.X24 == "1" ? true : false;
            portOption = sql.X30;
        }

        /// <summary>
        /// Strings start as "" rather than null, so a fresh instance can go straight to the XML
        /// exports: XAttribute rejects a null value.
        /// </summary>
        private void InitializeDefaults()
        {
            // Default
            portUid = Guid.NewGuid();
            // Empty GUIDs mean the port is attached to no parent and no component until these are
            // assigned.
            portPid = Guid.Empty;
            componentUid = Guid.Empty;
            portUids = "";
            portName = "";
            portDescription = "";
            portFilter = "";
            portProtocol = "";
            portMaxDevices = 0;
            portMaxPoints = 0;
            portMaxPower = 0;
            portBi = false;
            portBo = false;
            portAi = false;
            portAo = false;
            portBus = false;
            portOption = "";
        }

        //--------------------------------------------------------------------------------
        // Method Sql
        //--------------------------------------------------------------------------------
        public SqlComponent GetSql()
        {
            // The slot layout mirrors the SqlComponent constructor: X00–X04 hold text, X10–X12
            // numbers, X20–X24 flags and X30 the option. Type is left empty, and Pid is written as
            // Guid.Empty whatever portPid holds.
            SqlComponent sql = new SqlComponent
            {
                Type = "",
                Pid = Guid.Empty,
                Cid = componentUid.ToString(),
                Uid = portUid.ToString(),

                X00 = portUids,
                X01 = portName,
                X02 = portDescription,
                X03 = portFilter,
                X04 = portProtocol,
                X10 = portMaxDevices.ToString(CultureInfo.InvariantCulture),
                X11 = portMaxPoints.ToString(CultureInfo.InvariantCulture),
                X12 = portMaxPower.ToString(CultureInfo.InvariantCulture),
                X20 = portBi ? "1" : "",
                X21 = portBo ? "1" : "",
                X22 = portAi ? "1" : "",
                X23 = portAo ? "1" : "",
                X24 = portBus ? "1" : "",
                X30 = portOption,
            };

            // A new SqlComponent is built on every call, so changing it does not affect this port.
            return sql;
        }
        //--------------------------------------------------------------------------------
        // Method Xml : PRX for export
        //--------------------------------------------------------------------------------
        public XElement GetXmlShort()
        {
            // The element is named "prt" and also has an attribute "prt", which carries the
            // protocol. PortPid and ComponentUid are not exported.
            return new XElement("prt",
                new XAttribute("uid", portUid),
                new XAttribute("uds", portUids),
                new XAttribute("nam", portName),
                new XAttribute("dsc", portDescription),
                new XAttribute("flt", portFilter),
                new XAttribute("prt", portProtocol),
                new XAttribute("mxd", portMaxDevices.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("mxp", portMaxPoints.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("mxw", portMaxPower.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("bi", portBi ? "1" : ""),
                new XAttribute("bo", portBo ? "1" : ""),
                new XAttribute("ai", portAi ? "1" : ""),
                new XAttribute("ao", portAo ? "1" : ""),
                new XAttribute("bus", portBus ? "1" : ""),
                new XAttribute("opt", portOption)
            );
        }

        //--------------------------------------------------------------------------------
        // Method Xml : PRX for import
        //--------------------------------------------------------------------------------
        public void SetXmlShort(XElement element)
        {
            // A missing or unreadable uid gets a fresh GUID, so the imported port still has an
            // identity. PortPid and ComponentUid are not touched and keep their current values.
            portUid = Guid.TryParse(element.Attribute("uid")?.Value, out var u) ? u : Guid.NewGuid();
            portUids = element.Attribute("uds")?.Value ?? string.Empty;
            portName = element.Attribute("nam")?.Value ?? string.Empty;
            portDescription = element.Attribute("dsc")?.Value ?? string.Empty;
            portFilter = element.Attribute("flt")?.Value ?? string.Empty;
            portProtocol = element.Attribute("prt")?.Value ?? string.Empty;
            // The invariant culture matches the export in GetXmlShort; a missing attribute passes
            // null and gives 0.
            portMaxDevices = Int32.TryParse(element.Attribute("mxd")?.Value, CultureInfo.InvariantCulture, out var e) ? e : 0;
            portMaxPoints = Int32.TryParse(element.Attribute("mxp")?.Value, CultureInfo.InvariantCulture, out var f) ? f : 0;
            // With only a format provider, Double.TryParse uses Float plus AllowThousands, so
            // "12.5" reads as 12.5 and a missing "mxw" gives 0.
            portMaxPower = Double.TryParse(element.Attribute("mxw")?.Value, CultureInfo.InvariantCulture, out var g) ? g : 0;
            // A missing attribute yields null through ?., which is not "1", so the flag reads
            // false.
            portBi = element.Attribute("bi")?.Value == "1";
            portBo = element.Attribute("bo")?.Value == "1";
            portAi = element.Attribute("ai")?.Value == "1";
            portAo = element.Attribute("ao")?.Value == "1";
            portBus = element.Attribute("bus")?.Value == "1";
            portOption = element.Attribute("opt")?.Value ?? string.Empty;
        }

        //--------------------------------------------------------------------------------
        // Method Xml : Plugin for import
        //--------------------------------------------------------------------------------
        public void SetXmlPlugin(XElement element)
        {
            // This follows the same fallback rules as SetXmlShort but uses the full-word attribute
            // names; PortPid and ComponentUid keep their current values here too.
            portUid = Guid.TryParse(element.Attribute("uid")?.Value, out var a) ? a : Guid.NewGuid();
            portUids = element.Attribute("uids")?.Value ?? string.Empty;
            portName = element.Attribute("name")?.Value ?? string.Empty;
            portDescription = element.Attribute("description")?.Value ?? string.Empty;
            portFilter = element.Attribute("filter")?.Value ?? string.Empty;
            portProtocol = element.Attribute("protocol")?.Value ?? string.Empty;
            // No format provider is given, so these two integers are parsed under the current
            // culture, unlike in SetXmlShort.
            portMaxDevices = Int32.TryParse(element.Attribute("maxdevices")?.Value, out var b) ? b : 0;
            portMaxPoints = Int32.TryParse(element.Attribute("maxpoints")?.Value, out var c) ? c : 0;
            portMaxPower = Double.TryParse(element.Attribute("maxpower")?.Value, CultureInfo.InvariantCulture, out var d) ? d : 0;
            portBi = element.Attribute("bi")?.Value == "1";
            portBo = element.Attribute("bo")?.Value == "1";
            portAi = element.Attribute("ai")?.Value == "1";
            portAo = element.Attribute("ao")?.Value == "1";
            portBus = element.Attribute("bus")?.Value == "1";
            portOption = element.Attribute("option")?.Value ?? string.Empty;
        }

        //--------------------------------------------------------------------------------
        // Method Xml : BELDANOR Plugin for export
        //--------------------------------------------------------------------------------
        public XElement GetXmlPlugin()
        {
            // The numbers are passed as int and double, and LINQ to XML formats them through
            // XmlConvert, which does not depend on culture; for example 12.5 becomes "12.5".
            return new XElement("port",
                new XAttribute("uid", portUid),
                new XAttribute("uids", portUids),
                new XAttribute("name", portName),
                new XAttribute("description", portDescription),
                new XAttribute("filter", portFilter),
                new XAttribute("protocol", portProtocol),
                new XAttribute("maxdevices", portMaxDevices),
                new XAttribute("maxpoints", portMaxPoints),
                new XAttribute("maxpower", portMaxPower),
                new XAttribute("bi", portBi ? "1" : ""),
                new XAttribute("bo", portBo ? "1" : ""),
                new XAttribute("ai", portAi ? "1" : ""),
                new XAttribute("ao", portAo ? "1" : ""),
                new XAttribute("bus", portBus ? "1" : ""),
                new XAttribute("option", portOption)
            );
        }

        //--------------------------------------------------------------------------------
        // Method Clone - 
        // PortUid
        // PortPid
        // PorComponentUid
        //--------------------------------------------------------------------------------
        public RefPort Clone()
        {
            // The object initializer runs after the parameterless constructor, so the defaults,
            // including the random uid, are replaced. This includes the identity fields, so the
            // clone is the same port. Component and Temporary are not copied and stay null on the
            // clone.
            RefPort port = new RefPort
            {
                portUid = this.portUid,
                portPid = this.portPid,
                componentUid = this.componentUid,
                portUids = this.portUids,
                portName = this.portName,
                portDescription = this.portDescription,
                portFilter = this.portFilter,
                portProtocol = this.portProtocol,
                portMaxDevices = this.portMaxDevices,
                portMaxPoints = this.portMaxPoints,
                portMaxPower = this.portMaxPower,
                portBi = this.portBi,
                portBo = this.portBo,
                portAi = this.portAi,
                portAo = this.portAo,
                portBus = this.portBus,
                portOption = this.portOption
            };
            return port;
        }

        //--------------------------------------------------------------------------------
        // Method Copy - 
        // PortUid = Guid.NewGuid()
        // PortPid = Guid.Empty;
        // ComponentUid = Guid.Empty
        //--------------------------------------------------------------------------------
        public RefPort Copy()
        {
            // This gives the port a new identity, detaches it from any parent and component, and
            // clears PortUids, while carrying over the name, limits, flags and option.
            RefPort port = new RefPort
            {
                portUid = Guid.NewGuid(),
                portPid = Guid.Empty,
                componentUid = Guid.Empty,
                portUids = "",
                portName = this.portName,
                portDescription = this.portDescription,
                portFilter = this.portFilter,
                portProtocol = this.portProtocol,
                portMaxDevices = this.portMaxDevices,
                portMaxPoints = this.portMaxPoints,
                portMaxPower = this.portMaxPower,
                portBi = this.portBi,
                portBo = this.portBo,
                portAi = this.portAi,
                portAo = this.portAo,
                portBus = this.portBus,
                portOption = this.portOption
            };
            return port;
        }

        //--------------------------------------------------------------------------------
        // Properties Internal 
        //--------------------------------------------------------------------------------
        [Display(AutoGenerateField = false)]
        public RefComponent Component { get; set; }
        /// <summary>
        /// Neither Component nor Temporary is set by any constructor, import, Clone or Copy; they
        /// stay null until assigned from outside.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string Temporary { get; set; }

        //--------------------------------------------------------------------------------
        // Propeties for Bind : Editable
        //--------------------------------------------------------------------------------
        private Guid portUid { get; set; }
        /// <summary>
        /// AutoGenerateField = false keeps the identity GUIDs out of generated fields. The setter
        /// raises PropertyChanged even when the value is unchanged.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Guid PortUid { get { return portUid; } set { portUid = value; OnPortPropertyChanged("PortUid"); } }

        private Guid portPid { get; set; }
        [Display(AutoGenerateField = false)]
        public Guid PortPid { get { return portPid; } set { portPid = value; OnPortPropertyChanged("PortPid"); } }

        private Guid componentUid { get; set; }
        [Display(AutoGenerateField = false)]
        public Guid ComponentUid { get { return componentUid; } set { componentUid = value; OnPortPropertyChanged("ComponentUid"); } }

        /// <summary>
        /// PortUids is hidden from generated fields although it has a category. Copy resets it to
        /// "".
        /// </summary>
        private string portUids { get; set; }
        [Category("Basic")]
        [Display(AutoGenerateField = false)]
        public string PortUids { get { return portUids; } set { portUids = value; OnPortPropertyChanged("PortUids"); } }

        private string portName { get; set; }
        /// <summary>
        /// PortName is the only property whose description marks it as "Key".
        /// </summary>
        [Category("Basic")]
        [Description("Key")]
        public string PortName { get { return portName; } set { portName = value; OnPortPropertyChanged("PortName"); } }

        private string portDescription { get; set; }
        [Category("Basic")]
        public string PortDescription { get { return portDescription; } set { portDescription = value; OnPortPropertyChanged("PortDescription"); } }

        private string portFilter { get; set; }
        [Category("Basic")]
        public string PortFilter { get { return portFilter; } set { portFilter = value; OnPortPropertyChanged("PortFilter"); } }

        /// <summary>
        /// The five flags share one storage form: "1" when set and "" when clear, in the row and in
        /// both XML forms.
        /// </summary>
        private bool portBi { get; set; }
        [Category("Configuration")]
        public bool PortBi { get { return portBi; } set { portBi = value; OnPortPropertyChanged("PortBi"); } }

        private bool portBo { get; set; }
        [Category("Configuration")]
        public bool PortBo { get { return portBo; } set { portBo = value; OnPortPropertyChanged("PortBo"); } }

        private bool portAi { get; set; }
        [Category("Configuration")]
        public bool PortAi { get { return portAi; } set { portAi = value; OnPortPropertyChanged("PortAi"); } }

        private bool portAo { get; set; }
        [Category("Configuration")]
        public bool PortAo { get { return portAo; } set { portAo = value; OnPortPropertyChanged("PortAo"); } }

        private bool portBus { get; set; }
        [Category("Configuration")]
        public bool PortBus { get { return portBus; } set { portBus = value; OnPortPropertyChanged("PortBus"); } }

        private string portProtocol { get; set; }
        [Category("Bus")]
        public string PortProtocol { get { return portProtocol; } set { portProtocol = value; OnPortPropertyChanged("PortProtocol"); } }

        /// <summary>
        /// Every reader fills this with Int32 parsing and falls back to 0.
        /// </summary>
        private int portMaxDevices { get; set; }
        [Category("Bus")]
        public int PortMaxDevices { get { return portMaxDevices; } set { portMaxDevices = value; OnPortPropertyChanged("PortMaxDevices"); } }

        private double portMaxPoints { get; set; }
        [Category("Bus")]
        public double PortMaxPoints { get { return portMaxPoints; } set { portMaxPoints = value; OnPortPropertyChanged("PortMaxPoints"); } }

        /// <summary>
        /// The SQL and short-XML paths read and write this value with the invariant culture, so a
        /// "." decimal separator survives a round trip.
        /// </summary>
        private double portMaxPower { get; set; }
        [Category("Bus")]
        public double PortMaxPower { get { return portMaxPower; } set { portMaxPower = value; OnPortPropertyChanged("PortMaxPower"); } }

        /// <summary>
        /// The option is carried as opaque text in slot X30, "opt" or "option" without any parsing.
        /// </summary>
        private string portOption { get; set; }
        [Category("Option")]
        public string PortOption { get { return portOption; } set { portOption = value; OnPortPropertyChanged("PortOption"); } }

        //--------------------------------------------------------------------------------
        // Method Handling Notify
        //--------------------------------------------------------------------------------
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The name is passed as a literal string and must match the property's name for bindings
        /// to refresh. With no subscribers the call does nothing.
        /// </summary>
        protected void OnPortPropertyChanged(string name)
        {
            // A new PropertyChangedEventArgs is created for each notification, with this instance
            // as sender.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
